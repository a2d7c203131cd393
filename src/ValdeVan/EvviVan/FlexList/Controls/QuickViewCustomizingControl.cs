/*
 * Edits the print presentation settings of a flex list (font size factor, extra line and cell
 * spacing, lines per page) and shows a live table preview of them. Each property setter stores its
 * value and calls UpdateView, which, once the control has loaded, writes the factors into the
 * percentage spin boxes and rebuilds the preview by evaluating the definition against the object
 * and selected circuits. The m_updating flag makes the spin box event handlers ignore those
 * writes. Edits the user makes go back through the setters, converted from percent to factor, and
 * so refresh the preview again.
 */
using System;
using System.Windows.Forms;

using ValdeVan.EvviVan.FlexList.Base;

namespace ValdeVan.EvviVan.FlexList.Controls
{
    public partial class QuickViewCustomizingControl : UserControl
    {
        /// <summary>
        /// Set in OnLoad; until then UpdateView returns at once, so setters called earlier only
        /// store their values.
        /// </summary>
        private bool m_loaded;
        private IFlexListObject m_flexListObject;
        private FlexListDefinition m_definition;
        private long[] m_selectedCircuits;
        /// <summary>
        /// True while UpdateView writes into the spin boxes; every handler returns early while it
        /// is set, so those writes do not re-enter the setters and recurse into UpdateView.
        /// </summary>
        private bool m_updating;
        /// <summary>
        /// The factors are fractions (1.0 is 100 %); the spin boxes show them as whole percentages.
        /// </summary>
        private double m_fontSizeFactor;
        private double m_additionalLineSpaceFactor;
        private double m_additionalCellSpaceFactor;
        /// <summary>
        /// Kept apart from the checkbox state; the NumberOfLinesPerPage getter reports 0 while the
        /// box is unchecked.
        /// </summary>
        private int m_numberOfLinesPerPage;

        public FlexListDefinition Definition
        {
            get { return m_definition; }
            set
            {
                m_definition = value;
                UpdateView();
            }
        }

        public IFlexListObject FlexListObject
        {
            get { return m_flexListObject; }
            set
            {
                m_flexListObject = value;
                UpdateView();
            }
        }

        public long[] SelectedCircuits
        {
            get { return m_selectedCircuits; }
            set
            {
                m_selectedCircuits = value;
                UpdateView();
            }
        }

        public Keys ZoomKey
        {
            get { return m_tableView.ZoomKey; }
            set { m_tableView.ZoomKey = value; }
        }

        public int MaxNumberOfPreviewRows
        {
            get;
            set;
        }

        /// <summary>
        /// Base font size (points) of the list; the dialog stores it here with the other
        /// presentation settings.
        /// </summary>
        public int BaseFontSize { get; set; }

        public double FontSizeFactor
        {
            get { return m_fontSizeFactor; }
            set
            {
                // Clamped to 0.01..10.0, matching the spin box range of 1..1000 %: 12.5 becomes
                // 10.0, and 0 or below becomes 0.01.
                if (value <= 0.01)
                    m_fontSizeFactor = 0.01;
                else if (value <= 10.0)
                    m_fontSizeFactor = value;
                else
                    m_fontSizeFactor = 10.0;
                UpdateView();
            }
        }

        public double AdditionalLineSpaceFactor
        {
            get { return m_additionalLineSpaceFactor; }
            set
            {
                // Clamped to 0.0..10.0, matching the spin box range 0..1000 %; negative input
                // becomes 0.
                if (value <= 0.0)
                    m_additionalLineSpaceFactor = 0.0;
                else if (value <= 10.0)
                    m_additionalLineSpaceFactor = value;
                else
                    m_additionalLineSpaceFactor = 10.0;
                UpdateView();
            }
        }

        public double AdditionalCellSpaceFactor
        {
            get { return m_additionalCellSpaceFactor; }
            set
            {
                if (value <= 0.0)
                    m_additionalCellSpaceFactor = 0.0;
                else if (value <= 10.0)
                    m_additionalCellSpaceFactor = value;
                else
                    m_additionalCellSpaceFactor = 10.0;
                UpdateView();
            }
        }

        public int NumberOfLinesPerPage
        {
            get
            {
                // Callers get 0 while the box is unchecked, even when a positive count is stored.
                if (m_checkBoxLinesPerPages.Checked)
                    return m_numberOfLinesPerPage;
                return 0;
            }
            set
            {
                if (value <= 0)
                    m_numberOfLinesPerPage = 0;
                else
                    m_numberOfLinesPerPage = value;

                // The checkbox follows the value: a positive count checks it, 0 or below clears
                // it. This raises CheckedChanged, which enables or disables the spin box when
                // UpdateView is not running.
                if (m_numberOfLinesPerPage > 0)
                    m_checkBoxLinesPerPages.Checked = true;
                else
                    m_checkBoxLinesPerPages.Checked = false;
                UpdateView();
            }
        }

        public QuickViewCustomizingControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that the child controls and their texts exist when
            // they are passed to the shared resources.
            GalriVia.SharedResources.TranslateControls(this);

            m_fontSizeFactor = 1.0;
            m_additionalLineSpaceFactor = 0.0;
            m_additionalCellSpaceFactor = 0.0;
            m_numberOfLinesPerPage = 0;

            // TextChanged is wired in addition to the designer's ValueChanged, so typed digits
            // update the factor while the user is still typing, before the spin box commits its
            // Value.
            m_numericUpDownFontSizePercentage.TextChanged += new EventHandler(numericUpDownFontSizeFactor_TextChanged);
            m_numericUpDownPercentageAdditionalLineSpacing.TextChanged += new EventHandler(numericUpDownAdditionalLineSpacing_TextChanged);
            m_numericUpDownPercentageAdditionalCellSpacing.TextChanged += new EventHandler(numericUpDownAdditionalCellSpacing_TextChanged);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
                // Goes through the setter, so it also calls UpdateView.
                Definition = null;
            }
            base.Dispose(disposing);
        }

        public void UpdateView()
        {
            // Skipped before OnLoad and after disposal.
            if (this.IsDisposed || !m_loaded)
                return;

            try
            {
                m_updating = true;

                // Rounded to whole percent, so a factor of 1.254 is shown as 125.
                m_numericUpDownFontSizePercentage.Value = (decimal)Math.Round(FontSizeFactor * 100.0, 0);
                m_numericUpDownPercentageAdditionalLineSpacing.Value = (decimal)Math.Round(AdditionalLineSpaceFactor * 100.0, 0);
                m_numericUpDownPercentageAdditionalCellSpacing.Value = (decimal)Math.Round(AdditionalCellSpaceFactor * 100.0, 0);
                m_numericUpDownLinesPerPage.Value = (decimal)m_numberOfLinesPerPage;
                m_numericUpDownLinesPerPage.Enabled = m_checkBoxLinesPerPages.Checked;

                // The preview uses the stored factors, not the spin box values.
                UpdatePreviewWithListEvaluationResult();
            }
            catch (Exception)
            {
            }
            // Reset outside the try block, so the handlers work again even after a swallowed
            // exception.
            m_updating = false;
        }

        private void UpdatePreviewWithListEvaluationResult()
        {
            try
            {
                FlexListResult result = FlexListEvaluator.Evaluate(Definition, FlexListObject, SelectedCircuits);
                m_tableView.SetTable(result.Table, false);

                // Counts as 0 header rows when evaluation yields no table.
                int numberOfHeaderRows = result.Table == null ? 0 : result.Table.GetNumberOfHeaderRows();
                // When the table holds only header rows, the view's position row cells are
                // appended, so the preview has a row beyond the headers.
                if (result.Table != null && result.Table.Rows.Count == numberOfHeaderRows && Definition != null && Definition.View != null)
                    result.AppendAdditionalRow(Definition.View.GetPositionRowCells());

                // With 2 header rows and MaxNumberOfPreviewRows 5, lastRow is 7; when the maximum
                // is 0 or below, -1 is passed.
                int lastRow = MaxNumberOfPreviewRows > 0 ? numberOfHeaderRows + MaxNumberOfPreviewRows : -1;
                m_tableView.ApplyPrintLayout(true, lastRow, m_additionalLineSpaceFactor, m_additionalCellSpaceFactor, m_fontSizeFactor);
            }
            catch (Exception)
            {
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // Set before UpdateView, which would otherwise return at once.
            m_loaded = true;
            UpdateView();
            base.OnLoad(e);
        }

        private void numericUpDownFontSizeFactor_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_updating)
                    return;
                double value = 0.0;
                // Partial or non-numeric text fails TryParse and leaves the factor unchanged;
                // "150" gives 1.5.
                if (double.TryParse(m_numericUpDownFontSizePercentage.Text, out value))
                    FontSizeFactor = value / 100.0;
            }
            catch (Exception)
            {
            }
        }

        private void numericUpDownFontSizeFactor_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_updating)
                    return;
                // Divides in decimal before converting, so 80 becomes 0.8.
                FontSizeFactor = (double)(m_numericUpDownFontSizePercentage.Value / 100.0m);
            }
            catch (Exception)
            {
            }
        }

        private void numericUpDownAdditionalLineSpacing_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_updating)
                    return;
                double value = 0.0;
                if (double.TryParse(m_numericUpDownPercentageAdditionalLineSpacing.Text, out value))
                    AdditionalLineSpaceFactor = value / 100.0;
            }
            catch (Exception)
            {
            }
        }

        private void numericUpDownAdditionalLineSpacing_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_updating)
                    return;
                AdditionalLineSpaceFactor = (double)(m_numericUpDownPercentageAdditionalLineSpacing.Value / 100m);
            }
            catch (Exception)
            {
            }
        }

        private void numericUpDownAdditionalCellSpacing_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_updating)
                    return;
                double value = 0.0;
                if (double.TryParse(m_numericUpDownPercentageAdditionalCellSpacing.Text, out value))
                    AdditionalCellSpaceFactor = value / 100.0;
            }
            catch (Exception)
            {
            }
        }

        private void numericUpDownAdditionalCellSpacing_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_updating)
                    return;
                AdditionalCellSpaceFactor = (double)(m_numericUpDownPercentageAdditionalCellSpacing.Value / 100m);
            }
            catch (Exception)
            {
            }
        }

        private void checkBoxLinesPerPages_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_updating)
                    return;
                // Changes only the Enabled state; the stored count stays as it is, and the getter
                // reads Checked directly.
                m_numericUpDownLinesPerPage.Enabled = m_checkBoxLinesPerPages.Checked;
            }
            catch (Exception)
            {
            }
        }

        private void numericUpDownLinesPerPage_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_updating)
                    return;
                // Stored straight into the field without the property setter, so the checkbox is
                // left alone and the preview is not rebuilt.
                m_numberOfLinesPerPage = (int)m_numericUpDownLinesPerPage.Value;
            }
            catch (Exception)
            {
            }
        }
    }
}
