/*
 * A modal form that edits a HatchingSettings object in place. Assigning Settings copies its values
 * into the controls and draws the preview. Each change event then writes its control's value back
 * into the same object and redraws, using HatchingControl's static preview methods. The angle and
 * spacing boxes are checked on each change; invalid text turns red and disables OK. The caller
 * must assign Settings before showing the form, because the update methods read and write it and
 * swallow any exception.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using GalriVia;


namespace FTHatchingControl
{
    public partial class HatchingDialog : Form
    {
        #region Properties

        /// <summary>
        /// Setting the text boxes raises TextChanged, which parses and stores the same values again
        /// and validates them, so the OK state matches the loaded settings.
        /// </summary>
        public HatchingSettings Settings
        {
            get { return this.m_Settings; }
            set
            {
                m_Settings = value;
                UpdateControlContents();
                UpdatePreview();
            }
        }

        #endregion

        #region Member variables
        private List<FTHatchingShape> m_Hatching = null;
        private HatchingSettings m_Settings;

        #endregion

        #region Methods

        /// <summary>
        /// Fills the width selector and the unit list; Settings is not created here and must be
        /// assigned afterwards.
        /// </summary>
        public HatchingDialog()
        {
            InitializeComponent();
            try
            {
                SharedResources.TranslateControls(this);
                lineThicknessControl.Widths = SharedResources.thickness_list();
                string[] units = FTConvert.GetUnitLengthList();
                foreach (string unit in units)
                    unitsComboBox.Items.Add(unit);
            }
            catch (Exception)
            {
                /// Nothing special to do
            }
        }

        /// <summary>
        /// Loading stops at the first control that throws, and later controls keep their designer
        /// defaults.
        /// </summary>
        private void UpdateControlContents()
        {
            try
            {
                if (m_Settings != null)
                {
                    lineColorControl.color = m_Settings.Color;
                    lineStyleControl.style = m_Settings.LineStyle;
                    lineThicknessControl.thickness = m_Settings.LineWidth;
                    textBoxHatchingAngle.Text = m_Settings.Angle.ToString();
                    textBoxHatchingSpacing.Text = m_Settings.Spacing.ToString();
                    // On a DropDownList combo box, setting Text selects the entry whose text
                    // matches.
                    unitsComboBox.Text = m_Settings.SpacingUnit;
                }
            }
            catch (Exception)
            {
                /// Nothing special to do
            }
        }

        /// <summary>
        /// Returns true and resets the text colour when the box is valid, and paints it red and
        /// returns false otherwise. A comma is read as a decimal point under the invariant culture,
        /// so "12,5" parses as 12.5.
        /// </summary>
        private bool CheckTextBox(Object sender)
        {
            TextBox tb = (TextBox)sender;
            try
            {
                double num;
                bool error = false;
                if (!Double.TryParse(tb.Text.Replace(",", "."), System.Globalization.NumberStyles.Any,
                    CultureInfo.InvariantCulture,
                    out num)) error = true;
                else
                {
                    /// Check limits for the angle and spacing
                    if ((sender == textBoxHatchingSpacing) && (Settings.ScaledSpacing < 4)) error = true;
                    // Angles must lie in -3600..3600; for example 4000 turns the box red.
                    if (sender == textBoxHatchingAngle)
                        if ((num > 3600) || (num < -3600))
                            error = true;
                }
                if (error)
                {
                    tb.ForeColor = System.Drawing.Color.Red;
                    return false;
                }
                else
                {
                    tb.ForeColor = Control.DefaultForeColor;
                    return true;
                }
            }
            catch
            {
                tb.ForeColor = System.Drawing.Color.Red;
                return false;
            }
        }

        /// <summary>
        /// Both boxes are checked on each call, so correcting one box cannot enable OK while the
        /// other is still invalid.
        /// </summary>
        private void UpdateButtonOK()
        {
            bool angle_ok = CheckTextBox(textBoxHatchingAngle);
            bool spacing_ok = CheckTextBox(textBoxHatchingSpacing);
            if (angle_ok && spacing_ok)
            {
                buttonOK.Enabled = true;
            }
            else
            {
                buttonOK.Enabled = false;
            }
        }


        /// <summary>
        /// Each handler stores the value before redrawing, because the preview reads Settings.
        /// </summary>
        private void LineColor_ValueChanged(object sender, EventArgs e)
        {
            UpdateLineColor();
            UpdatePreview();
        }

        private void LineStyle_ValueChanged(object sender, EventArgs e)
        {
            UpdateLineStyle();
            UpdatePreview();
        }

        private void HatchingThickness_ValueChanged(object sender, EventArgs e)
        {
            UpdateLineWidth();
            UpdatePreview();
        }

        private void HatchingAngle_TextChanged(object sender, EventArgs e)
        {
            UpdateHatchingAngle();
            UpdatePreview();
        }
        private void HatchingSpacing_TextChanged(object sender, EventArgs e)
        {
            UpdateHatchingSpacing();
            UpdatePreview();
        }

        private void unitsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateHatchingSpacingUnit();
            UpdatePreview();
        }

        /// <summary>
        /// Copies every control into Settings once more; the button's DialogResult of OK then
        /// closes the form after this handler.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                UpdateLineColor();
                UpdateLineStyle();
                UpdateLineWidth();
                UpdateHatchingAngle();
                UpdateHatchingSpacing();
                UpdateHatchingSpacingUnit();
            }
            catch (Exception)
            {
                /// Nothing special to do
            }
        }

        private void UpdateLineColor()
        {
            try
            {
                this.Settings.Color = lineColorControl.color;
            }
            catch (Exception)
            {
                /// Nothing special to do
            }
        }

        private void UpdateLineStyle()
        {
            try
            {
                this.Settings.LineStyle = lineStyleControl.style;
            }
            catch (Exception)
            {
                /// Nothing special to do
            }
        }

        private void UpdateLineWidth()
        {
            try
            {
                this.Settings.LineWidth = lineThicknessControl.thickness;
            }
            catch (Exception)
            {
                /// Nothing special to do
            }
        }

        /// <summary>
        /// Unparseable text stores 45 degrees, so the preview still draws while the red box keeps
        /// OK disabled; "abc" gives a 45° preview.
        /// </summary>
        private void UpdateHatchingAngle()
        {
            try
            {
                string numAsStr = textBoxHatchingAngle.Text;
                numAsStr = numAsStr.Replace(',', '.');
                double num;
                if (Double.TryParse(numAsStr, System.Globalization.NumberStyles.Any,
                                    CultureInfo.InvariantCulture, out num))
                {
                    this.Settings.Angle = num;
                }
                else
                {
                    this.Settings.Angle = 45.0;  // Default value
                }
            }
            catch (Exception)
            {
                /// Nothing special to do
            }
            UpdateButtonOK();
        }

        /// <summary>
        /// Unparseable text stores a spacing of 5, and validation then rejects the box.
        /// </summary>
        private void UpdateHatchingSpacing()
        {
            try
            {
                string numAsStr = textBoxHatchingSpacing.Text;
                numAsStr = numAsStr.Replace(',', '.');
                double num;
                if (Double.TryParse(numAsStr, System.Globalization.NumberStyles.Any,
                                    CultureInfo.InvariantCulture, out num))
                {
                    this.Settings.Spacing = num;
                }
                else
                {
                    this.Settings.Spacing = 5;  // Default value
                }
            }
            catch (Exception)
            {
                /// Nothing special to do
            }
            UpdateButtonOK();
        }

        /// <summary>
        /// Checks both boxes again after the unit is stored, because the spacing check reads
        /// Settings.ScaledSpacing.
        /// </summary>
        private void UpdateHatchingSpacingUnit()
        {
            try
            {
                this.Settings.SpacingUnit = unitsComboBox.Text;
            }
            catch (Exception)
            {
                /// Nothing special to do
            }
            UpdateButtonOK();
        }

        /// <summary>
        /// CreateHatching receives the list by ref, so the list is checked for null before drawing.
        /// </summary>
        private void UpdatePreview()
        {
            m_Hatching = HatchingControl.CalculatePreviewHatching(Settings, this.pictureBoxPreview.Size);
            if (m_Hatching != null)
                HatchingControl.DrawHatching(this.pictureBoxPreview, Settings, m_Hatching);
        }

        #endregion

    }
}
