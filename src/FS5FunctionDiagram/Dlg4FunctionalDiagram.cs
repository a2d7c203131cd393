/*
 * Shows a modal dialog for five functional-diagram layout settings (description and diagram column
 * counts and widths, row height) and a diagram colour. The constructor seeds every value through
 * the property setters, which keep a backing field and write the matching text box or panel. The
 * property getters re-read the text boxes each time they are called, so they reflect the user's
 * edits. The OK handler checks the fields in a fixed order and sets DialogResult.OK only when all
 * of them pass. Lengths are shown in the format from ValueFormat and labelled "in" or "mm"
 * according to DSD.UnitLength.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;

namespace FS5FunctionDiagram
{
    internal partial class Dlg4FunctionalDiagram : Form
    {
        /// <summary>
        /// Used as the message-box caption. The caption is the translation from DSD.TranslateDic
        /// when the key is present, otherwise this key text itself.
        /// </summary>
        static string titleKey = "~FunctionalDiagram";
        /// <summary>
        /// Display format for every length. For Unit_mm it is "0.#", so 12.34 shows as "12.3" and
        /// 12.0 as "12". For any other unit it is "0.00", so 12.34 shows as "12.34".
        /// </summary>
        static string ValueFormat
        {
            get
            {
                if (DSD.UnitLength == GalriVia.FTUnitLength.Unit_mm)
                    return "0.#";
                else
                    return "0.00";
            }
        }
        static double MinValue
        {
            get
            {
                // Lower bound of the length range. When (int)UnitLength is 0 it is 1 as written;
                // otherwise 1.0 is passed through _f2fe8_ and rounded to two places, so it matches
                // what the text box can show.
                return (int)DSD.UnitLength == 0 ? 1 : Math.Round(GalriVia.FTConvert._f2fe8_(1.0, DSD.UnitLength), 2, MidpointRounding.AwayFromZero);
            }
        }
        /// <summary>
        /// Upper bound of the length range. It is 500 when (int)UnitLength is 0; otherwise 500.0 is
        /// passed through _f2fe8_ and rounded to two places, as MinValue does for 1.0.
        /// </summary>
        static double MaxValue
        {
            get
            {
                return (int)DSD.UnitLength == 0 ? 500 : Math.Round(GalriVia.FTConvert._f2fe8_(500.0, DSD.UnitLength), 2, MidpointRounding.AwayFromZero);
            }
        }
        /// <summary>
        /// The getter reads the text box, not the backing field. It returns -1 when int.TryParse
        /// fails, for example on empty or non-numeric text. Because -1 is below 1, the OK handler
        /// rejects it.
        /// </summary>
        int descriptionColumnCount; internal int DescriptionColumnCount
        {
            get
            {
                int value;
                if (int.TryParse(textBoxTextColumnNumber.Text, out value))
                    return value;
                else
                    return -1;
            }
            set
            {
                descriptionColumnCount = value;
                textBoxTextColumnNumber.Text = descriptionColumnCount.ToString();
            }
        }
        double descriptionColumnWidth; internal double DescriptionColumnWidth
        {
            get
            {
                double value;
                // Commas become dots and the text is parsed with the invariant culture, so "1,5"
                // and "1.5" both give 1.5. No sign is allowed, so "-3" fails. Group separators
                // also fail, because "1.000,5" turns into "1.000.5".
                bool ok = double.TryParse(
                    textBoxTextColumnWidth.Text.Replace(',', '.'),
                            NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowDecimalPoint,
                                CultureInfo.InvariantCulture,
                                    out value);
                // If the text no longer matches the stored value's display, it is rounded to 0
                // places when (int)UnitLength is 0 and to 2 places otherwise, then passed through
                // Value2PX.
                if (!ok)
                    return -1.0;
                else if (GalriVia.FTConvert._f2fea_(descriptionColumnWidth, DSD.UnitLength).ToString(ValueFormat)
                        == GalriVia.FTConvert._f2fea_(GalriVia.FTConvert.Value2PX(value, DSD.UnitLength), DSD.UnitLength).ToString(ValueFormat))
                    return descriptionColumnWidth;
                else
                    return GalriVia.FTConvert.Value2PX(Math.Round(value, (int)DSD.UnitLength == 0 ? 0 : 2, MidpointRounding.AwayFromZero), DSD.UnitLength);
            }
            // Keeps the exact value in the field and shows only its _f2fea_ form in ValueFormat.
            // The getter can then return this exact value unchanged while the displayed text still
            // matches it.
            set
            {
                descriptionColumnWidth = value;
                textBoxTextColumnWidth.Text = GalriVia.FTConvert._f2fea_(descriptionColumnWidth, DSD.UnitLength).ToString(ValueFormat);
            }
        }
        int diagramColumnCount; internal int DiagramColumnCount
        {
            get
            {
                int value;
                if (int.TryParse(textBoxDiagramColumnNumber.Text, out value))
                    return value;
                else
                    return -1;
            }
            set
            {
                diagramColumnCount = value;
                textBoxDiagramColumnNumber.Text = diagramColumnCount.ToString();
            }
        }
        /// <summary>
        /// Works the same way as DescriptionColumnWidth, using textBoxDiagramColumnWidth and
        /// diagramColumnWidth. It returns -1.0 when parsing fails, and it returns the stored value
        /// when the text still formats the same as that value.
        /// </summary>
        double diagramColumnWidth; internal double DiagramColumnWidth
        {
            get
            {
                double value;
                bool ok = double.TryParse(
                    textBoxDiagramColumnWidth.Text.Replace(',', '.'),
                            NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowDecimalPoint,
                                CultureInfo.InvariantCulture,
                                    out value);
                if (!ok)
                    return -1.0;
                else if (GalriVia.FTConvert._f2fea_(diagramColumnWidth, DSD.UnitLength).ToString(ValueFormat)
                        == GalriVia.FTConvert._f2fea_(GalriVia.FTConvert.Value2PX(value, DSD.UnitLength), DSD.UnitLength).ToString(ValueFormat))
                    return diagramColumnWidth;
                else
                    return GalriVia.FTConvert.Value2PX(Math.Round(value, (int)DSD.UnitLength == 0 ? 0 : 2, MidpointRounding.AwayFromZero), DSD.UnitLength);
            }
            set
            {
                diagramColumnWidth = value;
                textBoxDiagramColumnWidth.Text = GalriVia.FTConvert._f2fea_(diagramColumnWidth, DSD.UnitLength).ToString(ValueFormat);
            }
        }
        /// <summary>
        /// Works the same way as the two width properties, using textBoxRowHeight and rowHeight.
        /// The text is compared through ValueFormat, so an unedited box returns the stored value
        /// with no loss from rounding.
        /// </summary>
        double rowHeight; internal double RowHeight
        {
            get
            {
                double value;
                bool ok = double.TryParse(
                    textBoxRowHeight.Text.Replace(',', '.'),
                            NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowDecimalPoint,
                                CultureInfo.InvariantCulture,
                                    out value);
                if (!ok)
                    return -1.0;
                else if (GalriVia.FTConvert._f2fea_(rowHeight, DSD.UnitLength).ToString(ValueFormat)
                        == GalriVia.FTConvert._f2fea_(GalriVia.FTConvert.Value2PX(value, DSD.UnitLength), DSD.UnitLength).ToString(ValueFormat))
                    return rowHeight;
                else
                    return GalriVia.FTConvert.Value2PX(Math.Round(value, (int)DSD.UnitLength == 0 ? 0 : 2, MidpointRounding.AwayFromZero), DSD.UnitLength);
            }
            set
            {
                rowHeight = value;
                textBoxRowHeight.Text = GalriVia.FTConvert._f2fea_(rowHeight, DSD.UnitLength).ToString(ValueFormat);
            }
        }
        /// <summary>
        /// No text parsing is involved here. The setter also paints panelColor, so the panel always
        /// shows the colour that the getter returns.
        /// </summary>
        Color diagramColor; internal Color DiagramColor
        {
            get
            {
                return diagramColor;
            }
            set
            {
                diagramColor = value;
                panelColor.BackColor = diagramColor;
            }
        }
        /// <summary>
        /// Callback for the Help button. It may be null, in which case Help does nothing.
        /// </summary>
        OpenHelp openHelp;
        private Dictionary<Control, string> controlOriginalTextDic = new Dictionary<Control, string>();

        internal Dlg4FunctionalDiagram(int descriptionColumnCount, double descriptionColumnWidth, int diagramColumnCount, double diagramColumnWidth, double rowHeight, Color diagramColor, OpenHelp openHelp)
        {
            // Must run before the property setters, because they write into the text boxes and the
            // panel that it creates.
            InitializeComponent();
            DescriptionColumnCount = descriptionColumnCount;
            DescriptionColumnWidth = descriptionColumnWidth;
            DiagramColumnCount = diagramColumnCount;
            DiagramColumnWidth = diagramColumnWidth;
            RowHeight = rowHeight;
            DiagramColor = diagramColor;
            // Runs after the values are set. It is given the form, DSD.TranslateDic and the tool
            // tip, and it handles the designer texts that begin with "~".
            DSD.ReplaceTildeTexts(this, DSD.TranslateDic, toolTip);

            this.openHelp = openHelp;
            // Sets the three unit labels together. For any unit other than Unit_in or Unit_mm, the
            // labels keep the text they already have.
            switch (DSD.UnitLength)
            {
                case GalriVia.FTUnitLength.Unit_in:
                {
                    string s;
                    labelDiagramColumnWidthUnit.Text = labelRowHeightUnit.Text = labelTextColumnWidthUnit.Text = s = "in";
                }
                break;

                case GalriVia.FTUnitLength.Unit_mm:
                {
                    string s;
                    labelDiagramColumnWidthUnit.Text = labelRowHeightUnit.Text = labelTextColumnWidthUnit.Text = s = "mm";
                }
                break;
            }
        }

        /// <summary>
        /// Each failed check shows a message, focuses the offending box, selects its text and
        /// returns without setting DialogResult, so the dialog stays open. Only the first failing
        /// field in the order text count, text width, diagram count, diagram width, row height is
        /// reported.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Reads the getter, so unparsable text arrives here as -1 and fails. For example, "31"
            // or "abc" both show the 1–30 message.
            if (DescriptionColumnCount < 1 || DescriptionColumnCount > 30)
            {
                MessageBox.Show(string.Format(DialogMessages.WholeNumberOutOfRange, 1, 30),
                    DSD.TranslateDic.ContainsKey(titleKey) ? DSD.TranslateDic[titleKey] : titleKey, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                textBoxTextColumnNumber.Focus();
                textBoxTextColumnNumber.SelectAll();
                return;
            }
            else if (DescriptionColumnWidth < GalriVia.FTConvert.Value2PX(MinValue, DSD.UnitLength) || DescriptionColumnWidth > GalriVia.FTConvert.Value2PX(MaxValue, DSD.UnitLength))
            {
                // The message shows the bounds in ValueFormat, while the comparison above uses the
                // bounds passed through Value2PX. MinValue and MaxValue depend on DSD.UnitLength
                // and are recomputed on each access.
                MessageBox.Show(string.Format(DialogMessages.ValueOutOfRange, MinValue.ToString(ValueFormat), MaxValue.ToString(ValueFormat)),
                    DSD.TranslateDic.ContainsKey(titleKey) ? DSD.TranslateDic[titleKey] : titleKey, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                textBoxTextColumnWidth.Focus();
                textBoxTextColumnWidth.SelectAll();
                return;
            }
            else if (DiagramColumnCount < 1 || DiagramColumnCount > 1000)
            {
                MessageBox.Show(string.Format(DialogMessages.WholeNumberOutOfRange, 1, 1000),
                    DSD.TranslateDic.ContainsKey(titleKey) ? DSD.TranslateDic[titleKey] : titleKey, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                textBoxDiagramColumnNumber.Focus();
                textBoxDiagramColumnNumber.SelectAll();
                return;
            }
            else if (DiagramColumnWidth < GalriVia.FTConvert.Value2PX(MinValue, DSD.UnitLength) || DiagramColumnWidth > GalriVia.FTConvert.Value2PX(MaxValue, DSD.UnitLength))
            {
                MessageBox.Show(string.Format(DialogMessages.ValueOutOfRange, MinValue.ToString(ValueFormat), MaxValue.ToString(ValueFormat)),
                    DSD.TranslateDic.ContainsKey(titleKey) ? DSD.TranslateDic[titleKey] : titleKey, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                textBoxDiagramColumnWidth.Focus();
                textBoxDiagramColumnWidth.SelectAll();
                return;
            }
            else if (RowHeight < GalriVia.FTConvert.Value2PX(MinValue, DSD.UnitLength) || RowHeight > GalriVia.FTConvert.Value2PX(MaxValue, DSD.UnitLength))
            {
                MessageBox.Show(string.Format(DialogMessages.ValueOutOfRange, MinValue.ToString(ValueFormat), MaxValue.ToString(ValueFormat)),
                    DSD.TranslateDic.ContainsKey(titleKey) ? DSD.TranslateDic[titleKey] : titleKey, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                textBoxRowHeight.Focus();
                textBoxRowHeight.SelectAll();
                return;
            }
            else
            {
                // Setting DialogResult on a modal form closes it. The caller can then read the
                // properties, which re-parse the current texts.
                DialogResult = DialogResult.OK;
            }
        }

        private void buttonColor_Click(object sender, EventArgs e)
        {
            // The dialog is seeded with the current colour. DiagramColor, and with it the panel,
            // changes only when the user confirms with OK.
            ColorDialog cd = new ColorDialog();
            cd.Color = DiagramColor;
            if (cd.ShowDialog() == DialogResult.OK)
                DiagramColor = cd.Color;
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // Passes a fixed help topic string to the callback supplied to the constructor.
            if (openHelp != null)
                openHelp("dsd-diagram-dialog");
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // No validation is done on this path; the entered texts are left as they are.
            DialogResult = DialogResult.Cancel;
        }
    }
}
