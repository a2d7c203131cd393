/*
 * Collects the amount, a checked length and an optional variant for one catalogue part in a fixed
 * dialog. The constructor builds the controls, translates them, then fills the variant list, and
 * picking a variant copies its _f940_ text into labelIdentCode. The OK button has no DialogResult
 * of its own, so buttonOK_Click sets OK only after a visible length parses and lies within
 * MinValue..MaxValue. The caller must set those bounds before showing the dialog, and the amount
 * is not checked here.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using GalriVia;

namespace EvviVan
{
    /// <summary>
    /// Options of one catalogue part before it is inserted (FormInsertFromDKI.EditPartOptions):
    /// the amount, the length of a cut-to-length part (MinValue..MaxValue) and the variant.
    /// The caller fills the labels and reads textBoxAmount, textBoxLength and SelectedVariant.
    /// </summary>
    public class PartOptionsDialog : Form
    {
        public Label labelPartNo;
        public Label labelType;
        public Label labelIdentCode;
        public Label labelAmount;
        public TextBox textBoxAmount;
        public Label labelLength;
        public TextBox textBoxLength;
        public Label labelRange;
        private Label labelVariant;
        private ComboBox comboBoxVariant;
        public double MinValue;
        public double MaxValue;

        public PartOptionsDialog(FTFileIO.CatalogArticle dbs)
        {
            InitializeComponent();
            // Runs after InitializeComponent because it works on the controls created there.
            SharedResources.TranslateControls(this);
            // A variant list is offered only when there is more than one variant to choose from.
            if (dbs != null && dbs._fbf7_ != null && dbs._fbf7_.Count > 1)
            {
                foreach (FTFileIO.CatalogArticle._c1f2_ variant in dbs._fbf7_)
                    comboBoxVariant.Items.Add(variant);
                // Setting the index raises SelectedIndexChanged, so the first variant's non-null
                // _f940_ text is shown at once.
                comboBoxVariant.SelectedIndex = 0;
            }
            else
            {
                labelVariant.Visible = comboBoxVariant.Visible = false;
            }
        }

        /// <summary>The chosen variant; null when the part has no variants to choose from.</summary>
        public FTFileIO.CatalogArticle._c1f2_ SelectedVariant
        {
            get { return comboBoxVariant.Visible ? comboBoxVariant.SelectedItem as FTFileIO.CatalogArticle._c1f2_ : null; }
        }

        private void InitializeComponent()
        {
            labelPartNo = new Label();
            labelType = new Label();
            labelIdentCode = new Label();
            labelAmount = new Label();
            textBoxAmount = new TextBox();
            labelLength = new Label();
            textBoxLength = new TextBox();
            labelRange = new Label();
            labelVariant = new Label();
            comboBoxVariant = new ComboBox();
            SuspendLayout();
            labelPartNo.SetBounds(12, 12, 300, 18);
            labelType.SetBounds(12, 34, 300, 18);
            labelIdentCode.SetBounds(12, 56, 300, 18);
            labelVariant.SetBounds(12, 84, 100, 18);
            labelVariant.Text = FTConst._f2f5c_;
            comboBoxVariant.SetBounds(120, 82, 192, 21);
            comboBoxVariant.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxVariant.SelectedIndexChanged += new EventHandler(comboBoxVariant_SelectedIndexChanged);
            labelLength.SetBounds(12, 114, 100, 18);
            textBoxLength.SetBounds(120, 112, 80, 20);
            labelRange.SetBounds(206, 114, 106, 18);
            labelAmount.SetBounds(12, 142, 100, 18);
            labelAmount.Text = "~DKIAmountOfItems";
            textBoxAmount.SetBounds(120, 140, 80, 20);
            ClientSize = new Size(324, 211);
            Controls.AddRange(new Control[] { labelPartNo, labelType, labelIdentCode, labelVariant, comboBoxVariant,
                labelLength, textBoxLength, labelRange, labelAmount, textBoxAmount });
            Button buttonOK = MainWindowDialogLayout.AddButtons(this);
            // OK closes only after buttonOK_Click has checked the length.
            buttonOK.DialogResult = DialogResult.None;
            buttonOK.Click += new EventHandler(buttonOK_Click);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Text = FTConst._f2f5b_;
            ResumeLayout(false);
        }

        private void comboBoxVariant_SelectedIndexChanged(object sender, EventArgs e)
        {
            FTFileIO.CatalogArticle._c1f2_ variant = comboBoxVariant.SelectedItem as FTFileIO.CatalogArticle._c1f2_;
            if (variant != null && variant._f940_ != null) labelIdentCode.Text = variant._f940_;
        }

        /// <summary>
        /// A length outside MinValue..MaxValue keeps the dialog open with the length selected.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // When the length box is hidden, no length check is made.
            if (textBoxLength.Visible)
            {
                double d;
                // Commas become points and the text is parsed with the invariant culture, and both
                // bounds are inclusive. With MinValue 10 and MaxValue 100, "12,5" reads as 12.5
                // and passes, while "abc" or "120" keeps the dialog open.
                if (!double.TryParse(textBoxLength.Text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out d)
                    || d < MinValue || d > MaxValue)
                {
                    textBoxLength.Focus();
                    textBoxLength.SelectAll();
                    return;
                }
            }
            DialogResult = DialogResult.OK;
        }
    }
}
