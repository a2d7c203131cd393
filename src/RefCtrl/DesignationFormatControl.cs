/*
 * Lets a user edit a designation format made of up to six bracketed segments, such as
 * "[-%PG%][.%CL%]". Each segment holds optional prefix text, one field token of the form %XX%, and
 * optional suffix text. Each segment maps to a row with a prefix box, a field drop-down and a
 * suffix box. SetFormat parses a string into the rows, GetFormat rebuilds the string from them,
 * and row edits call UpdateExample, which renders the current format with stored sample values
 * into a read-only preview box. A check box carries a separate suppress-inherited-data flag
 * alongside the format.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using System.Windows.Forms;
using System.Text.RegularExpressions;

using GalriVia;

namespace RefCtrl
{
    /// <summary>
    /// Callers load the editor with SetFormat, read it back with GetFormat and
    /// IsInheritedDataSuppressed, and may change the preview samples through SetSampleValues.
    /// </summary>
    public class ReferenceFormatControl : UserControl
    {
        /// <summary>
        /// Parses one bracketed segment: 'pre' is the text before the token, 'id' is a percent
        /// sign, any two characters and another percent sign, and 'post' is the text after it;
        /// neither affix may contain brackets. For "[-%PG%.]" pre is "-", id is "%PG%" and post is
        /// ".".
        /// </summary>
        internal const string match_str = @"\[(?<pre>[^\[\]]*?)(?<id>%..%)(?<post>[^\[\]]*?)\]";

        private System.ComponentModel.IContainer components = null;
        private TextBox prefix1TextBox;
        private ComboBox field1ComboBox;
        private Label exampleLabel;
        private TextBox suffix3TextBox;
        private TextBox suffix1TextBox;
        private TextBox prefix3TextBox;
        private TextBox exampleTextBox;
        private ComboBox field4ComboBox;
        private ComboBox field2ComboBox;
        private ComboBox field3ComboBox;
        private Button resetButton;
        private TextBox prefix4TextBox;
        private TextBox prefix2TextBox;
        private TextBox suffix2TextBox;
        private TextBox suffix4TextBox;
        private ComboBox field5ComboBox;
        private TextBox prefix5TextBox;
        private TextBox suffix5TextBox;
        private ComboBox field6ComboBox;
        private TextBox prefix6TextBox;
        private TextBox suffix6TextBox;
        private Label label1;
        private CheckBox suppressInheritedDataCheckBox;

        /// <summary>
        /// Setter only; the constructor hides the button, so a host must set this to true to offer
        /// a reset.
        /// </summary>
        public bool ShowResetButton
        {
            set { resetButton.Visible = value; }
        }

        public ReferenceFormatControl()
        {
            InitializeComponent();

            // One array is added to all six combos, so the item with the empty token is index 0 in
            // every combo, which LoadFormat relies on when it clears rows.
            FormatItem[] p0Array1 = new FormatItem[] {
                new FormatItem("", ""),
                new FormatItem("~TitleIdentification", "%ID%"),
                new FormatItem("~TitlePage", "%PG%"),
                new FormatItem("~PageNumber", "%PN%"),
                new FormatItem("~TitlePageColumn", "%CL%"),
                new FormatItem("~TitlePageRow", "%RW%"),
                new FormatItem("~LabelTargetObject", "%TO%"),
                new FormatItem("~LabelTargetConnector", "%TC%")
            };

            field1ComboBox.Items.AddRange(p0Array1);
            field2ComboBox.Items.AddRange(p0Array1);
            field3ComboBox.Items.AddRange(p0Array1);
            field4ComboBox.Items.AddRange(p0Array1);
            field5ComboBox.Items.AddRange(p0Array1);
            field6ComboBox.Items.AddRange(p0Array1);


            resetButton.Visible = false;
        }
        /// <summary>
        /// Values substituted for each token in the preview; SetSampleValues can replace four of
        /// them.
        /// </summary>
        string sampleIdentification = "K2";
        string samplePage = "P1";
        string samplePageNumber = "1";
        string sampleColumn = "3";
        string sampleRow = "C";
        string sampleTargetObject = "K4";
        string sampleTargetConnector = "5";

        /// <summary>
        /// Replaces only the samples whose argument is non-null and keeps earlier values otherwise,
        /// then refreshes the preview; the page number, target object and target connector samples
        /// keep their defaults.
        /// </summary>
        public void SetSampleValues(string identification, string page, string column, string row)
        {

            if (identification != null) sampleIdentification = identification;
            if (page != null) samplePage = page;
            if (column != null) sampleColumn = column;
            if (row != null) sampleRow = row;
            UpdateExample();

        }

        /// <summary>
        /// Linear search for the item whose token equals var, returning the combo's own instance so
        /// SelectedItem accepts it, or null when nothing matches; an empty var finds the blank
        /// first item.
        /// </summary>
        FormatItem GetFormatItem(
            ComboBox comboBox,
            string var)
        {
            foreach (FormatItem cb in comboBox.Items)
            {
                if (cb.var == var) return cb;
            }

            return null;
        }

        void ApplyMatch(TextBox pre,
            ComboBox comboBox,
            TextBox post,
            Match match)
        {
            pre.Text = match.Groups["pre"].Value;
            // If the token is not among the items, the lookup gives null and the combo ends with
            // no selection, so GetFormat later skips this row.
            comboBox.SelectedItem = GetFormatItem(
                comboBox,
                match.Groups["id"].Value
                );

            post.Text = match.Groups["post"].Value;
        }

        void LoadFormat(string format_designation, bool suppressInheritedData,
             TextBox pre1, ComboBox cb1, TextBox post1,
             TextBox pre2, ComboBox cb2, TextBox post2,
             TextBox pre3, ComboBox cb3, TextBox post3,
             TextBox pre4, ComboBox cb4, TextBox post4,
             TextBox pre5, ComboBox cb5, TextBox post5,
             TextBox pre6, ComboBox cb6, TextBox post6)
        {
            // A null format leaves the rows untouched; otherwise every row is cleared and set to
            // the blank first item before parsing, so rows the new format does not fill keep no
            // old values.
            if (format_designation != null)
            {
                pre1.Text = pre2.Text = pre3.Text = pre4.Text = pre5.Text = pre6.Text = "";
                post1.Text = post2.Text = post3.Text = post4.Text = post5.Text = post6.Text = "";
                cb1.SelectedIndex = cb2.SelectedIndex = cb3.SelectedIndex = cb4.SelectedIndex = cb5.SelectedIndex = cb6.SelectedIndex = 0;
                int cntMatch = 0;
                // Takes each bracket pair without nested brackets and fills rows in order; text
                // outside brackets is ignored, and segments after the sixth are counted but
                // dropped. A segment without a %..% token fails the inner match, whose groups read
                // as empty, so that row stays blank but still uses up its slot.
                foreach (Match m1 in Regex.Matches(format_designation, @"\[[^\[\]]*?\]"))
                {
                    Match match = Regex.Match(m1.Value, match_str);


                    cntMatch++;
                    if (cntMatch == 1)
                        ApplyMatch(pre1, cb1, post1, match);
                    else if (cntMatch == 2)
                        ApplyMatch(pre2, cb2, post2, match);
                    else if (cntMatch == 3)
                        ApplyMatch(pre3, cb3, post3, match);
                    else if (cntMatch == 4)
                        ApplyMatch(pre4, cb4, post4, match);
                    else if (cntMatch == 5)
                        ApplyMatch(pre5, cb5, post5, match);
                    else if (cntMatch == 6)
                        ApplyMatch(pre6, cb6, post6, match);
                }
            }

            // The flag is applied even when no format is parsed, and the check box keeps its
            // checked value when it is hidden.
            suppressInheritedDataCheckBox.Checked = suppressInheritedData;
            if (!SharedResources._f24ff_(SharedResources._f24f9_._c137_))
                suppressInheritedDataCheckBox.Visible = false;
        }

        /// <summary>
        /// A null designation returns at once, so neither the rows nor the check box change.
        /// </summary>
        public void SetFormat(string designation, bool suppressInheritedData)
        {
            if (designation != null)
                LoadFormat(designation, suppressInheritedData,
               prefix1TextBox, field1ComboBox, suffix1TextBox,
               prefix2TextBox, field2ComboBox, suffix2TextBox,
               prefix3TextBox, field3ComboBox, suffix3TextBox,
               prefix4TextBox, field4ComboBox, suffix4TextBox,
               prefix5TextBox, field5ComboBox, suffix5TextBox,
               prefix6TextBox, field6ComboBox, suffix6TextBox
               );

        }

        /// <summary>
        /// Swaps square brackets for round ones so typed affixes cannot open or close a segment in
        /// the built string; "a[b]" becomes "a(b)". Any exception yields an empty string.
        /// </summary>
        static string GetSafeText(TextBox textBox)
        {
            try
            {
                return textBox.Text.Replace('[', '(').Replace(']', ')');
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// Rows are written in order, skipping any whose combo shows no text, so gaps close up: row
        /// 1 with "-" and %PG%, an empty row 2 and row 3 with "." and %CL% give "[-%PG%][.%CL%]".
        /// LoadFormat then reads this back into rows 1 and 2.
        /// </summary>
        public string GetFormat()
        {
            string format_designation = "";
            if (field1ComboBox.Text.Length > 0)
            {
                format_designation +=
                    "[" + GetSafeText(prefix1TextBox) + ((FormatItem)field1ComboBox.SelectedItem).var + GetSafeText(suffix1TextBox) + "]";
            }
            if (field2ComboBox.Text.Length > 0)
            {
                format_designation +=
                    "[" + GetSafeText(prefix2TextBox) + ((FormatItem)field2ComboBox.SelectedItem).var + GetSafeText(suffix2TextBox) + "]";
            }
            if (field3ComboBox.Text.Length > 0)
            {
                format_designation +=
                    "[" + GetSafeText(prefix3TextBox) + ((FormatItem)field3ComboBox.SelectedItem).var + GetSafeText(suffix3TextBox) + "]";
            }
            if (field4ComboBox.Text.Length > 0)
            {
                format_designation +=
                    "[" + GetSafeText(prefix4TextBox) + ((FormatItem)field4ComboBox.SelectedItem).var + GetSafeText(suffix4TextBox) + "]";
            }
            if (field5ComboBox.Text.Length > 0)
            {
                format_designation +=
                    "[" + GetSafeText(prefix5TextBox) + ((FormatItem)field5ComboBox.SelectedItem).var + GetSafeText(suffix5TextBox) + "]";
            }
            if (field6ComboBox.Text.Length > 0)
            {
                format_designation +=
                    "[" + GetSafeText(prefix6TextBox) + ((FormatItem)field6ComboBox.SelectedItem).var + GetSafeText(suffix6TextBox) + "]";
            }

            return format_designation;
        }

        public bool IsInheritedDataSuppressed()
        {
            return suppressInheritedDataCheckBox.Checked;
        }

        /// <summary>
        /// Rebuilds the format from the rows and shows FTCircuit._f2409_'s rendering of it with the
        /// current samples, so the preview follows the rows as they are at call time.
        /// </summary>
        void UpdateExample()
        {

            string sample = GetFormat();
            exampleTextBox.Text = FTCircuit._f2409_(
                sample, false,
                sampleIdentification,
                samplePage,
                samplePageNumber,
                sampleColumn,
                sampleRow,
                sampleTargetObject,
                sampleTargetConnector
                );
        }
        /// <summary>
        /// Restores the format and flag held in FTConst through SetFormat, which refills the rows
        /// and the check box.
        /// </summary>
        void resetButton_Click(object sender, System.EventArgs e)
        {
            ResetFormat(FTConst._f2f9c_, FTConst._f2f9d_);
        }


        void ResetFormat(string designation, bool suppressInheritedData)
        {
            SetFormat(designation, suppressInheritedData);
        }
        void fieldComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdateExample();
        }

        void affixTextBox_TextChanged(object sender, System.EventArgs e)
        {
            UpdateExample();
        }

        /// <summary>
        /// Combo entry: the combo displays ToString, which is the translated label, while var holds
        /// the token written into the format. Equals is not overridden, so item lookups compare
        /// references.
        /// </summary>
        class FormatItem
        {
            public FormatItem(string t, string v)
            {
                text = SharedResources.TransProg(t);
                var = v;
            }
            public string text;
            public string var;
            public override string ToString()
            {
                return text;
            }
        }

        void exampleTextBox_TextChanged(object sender, EventArgs e)
        {

        }

        private void exampleLabel_Click(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out six rows 27 pixels apart with prefix, field and suffix columns at x 6, 49 and
        /// 255; the affix boxes and combos of rows one to four are hooked to the handlers that
        /// refresh the preview.
        /// </summary>
        private void InitializeComponent()
        {
            this.prefix1TextBox = new System.Windows.Forms.TextBox();
            this.field1ComboBox = new System.Windows.Forms.ComboBox();
            this.exampleLabel = new System.Windows.Forms.Label();
            this.suffix3TextBox = new System.Windows.Forms.TextBox();
            this.suffix1TextBox = new System.Windows.Forms.TextBox();
            this.prefix3TextBox = new System.Windows.Forms.TextBox();
            this.exampleTextBox = new System.Windows.Forms.TextBox();
            this.field4ComboBox = new System.Windows.Forms.ComboBox();
            this.field2ComboBox = new System.Windows.Forms.ComboBox();
            this.field3ComboBox = new System.Windows.Forms.ComboBox();
            this.resetButton = new System.Windows.Forms.Button();
            this.prefix4TextBox = new System.Windows.Forms.TextBox();
            this.prefix2TextBox = new System.Windows.Forms.TextBox();
            this.suffix2TextBox = new System.Windows.Forms.TextBox();
            this.suffix4TextBox = new System.Windows.Forms.TextBox();
            this.field5ComboBox = new System.Windows.Forms.ComboBox();
            this.prefix5TextBox = new System.Windows.Forms.TextBox();
            this.suffix5TextBox = new System.Windows.Forms.TextBox();
            this.field6ComboBox = new System.Windows.Forms.ComboBox();
            this.prefix6TextBox = new System.Windows.Forms.TextBox();
            this.suffix6TextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.suppressInheritedDataCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // prefix1TextBox
            // 
            this.prefix1TextBox.Location = new System.Drawing.Point(6, 5);
            this.prefix1TextBox.Name = "prefix1TextBox";
            this.prefix1TextBox.Size = new System.Drawing.Size(37, 20);
            this.prefix1TextBox.TabIndex = 27;
            this.prefix1TextBox.TextChanged += new System.EventHandler(this.affixTextBox_TextChanged);
            // 
            // field1ComboBox
            // 
            this.field1ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.field1ComboBox.FormattingEnabled = true;
            this.field1ComboBox.Location = new System.Drawing.Point(49, 5);
            this.field1ComboBox.Name = "field1ComboBox";
            this.field1ComboBox.Size = new System.Drawing.Size(200, 21);
            this.field1ComboBox.TabIndex = 28;
            this.field1ComboBox.SelectedIndexChanged += new System.EventHandler(this.fieldComboBox_SelectedIndexChanged);
            // 
            // exampleLabel
            // 
            this.exampleLabel.AutoSize = true;
            this.exampleLabel.Location = new System.Drawing.Point(6, 195);
            this.exampleLabel.Name = "exampleLabel";
            this.exampleLabel.Size = new System.Drawing.Size(80, 13);
            this.exampleLabel.TabIndex = 41;
            this.exampleLabel.Text = "~LabelExample";
            this.exampleLabel.Click += new System.EventHandler(this.exampleLabel_Click);
            // 
            // suffix3TextBox
            // 
            this.suffix3TextBox.Location = new System.Drawing.Point(255, 59);
            this.suffix3TextBox.Name = "suffix3TextBox";
            this.suffix3TextBox.Size = new System.Drawing.Size(37, 20);
            this.suffix3TextBox.TabIndex = 35;
            this.suffix3TextBox.TextChanged += new System.EventHandler(this.affixTextBox_TextChanged);
            // 
            // suffix1TextBox
            // 
            this.suffix1TextBox.Location = new System.Drawing.Point(255, 5);
            this.suffix1TextBox.Name = "suffix1TextBox";
            this.suffix1TextBox.Size = new System.Drawing.Size(37, 20);
            this.suffix1TextBox.TabIndex = 29;
            this.suffix1TextBox.TextChanged += new System.EventHandler(this.affixTextBox_TextChanged);
            // 
            // prefix3TextBox
            // 
            this.prefix3TextBox.Location = new System.Drawing.Point(6, 59);
            this.prefix3TextBox.Name = "prefix3TextBox";
            this.prefix3TextBox.Size = new System.Drawing.Size(37, 20);
            this.prefix3TextBox.TabIndex = 33;
            this.prefix3TextBox.TextChanged += new System.EventHandler(this.affixTextBox_TextChanged);
            // 
            // exampleTextBox
            // 
            this.exampleTextBox.Location = new System.Drawing.Point(86, 192);
            this.exampleTextBox.Name = "exampleTextBox";
            this.exampleTextBox.ReadOnly = true;
            this.exampleTextBox.Size = new System.Drawing.Size(101, 20);
            this.exampleTextBox.TabIndex = 39;
            this.exampleTextBox.TextChanged += new System.EventHandler(this.exampleTextBox_TextChanged);
            // 
            // field4ComboBox
            // 
            this.field4ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.field4ComboBox.FormattingEnabled = true;
            this.field4ComboBox.Location = new System.Drawing.Point(49, 86);
            this.field4ComboBox.Name = "field4ComboBox";
            this.field4ComboBox.Size = new System.Drawing.Size(200, 21);
            this.field4ComboBox.TabIndex = 37;
            this.field4ComboBox.SelectedIndexChanged += new System.EventHandler(this.fieldComboBox_SelectedIndexChanged);
            // 
            // field2ComboBox
            // 
            this.field2ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.field2ComboBox.FormattingEnabled = true;
            this.field2ComboBox.Location = new System.Drawing.Point(49, 32);
            this.field2ComboBox.Name = "field2ComboBox";
            this.field2ComboBox.Size = new System.Drawing.Size(200, 21);
            this.field2ComboBox.TabIndex = 31;
            this.field2ComboBox.SelectedIndexChanged += new System.EventHandler(this.fieldComboBox_SelectedIndexChanged);
            // 
            // field3ComboBox
            // 
            this.field3ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.field3ComboBox.FormattingEnabled = true;
            this.field3ComboBox.Location = new System.Drawing.Point(49, 59);
            this.field3ComboBox.Name = "field3ComboBox";
            this.field3ComboBox.Size = new System.Drawing.Size(200, 21);
            this.field3ComboBox.TabIndex = 34;
            this.field3ComboBox.SelectedIndexChanged += new System.EventHandler(this.fieldComboBox_SelectedIndexChanged);
            // 
            // resetButton
            // 
            this.resetButton.Location = new System.Drawing.Point(193, 190);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new System.Drawing.Size(111, 23);
            this.resetButton.TabIndex = 40;
            this.resetButton.Text = "~ButtonReset";
            this.resetButton.UseVisualStyleBackColor = true;
            this.resetButton.Click += new System.EventHandler(this.resetButton_Click);
            // 
            // prefix4TextBox
            // 
            this.prefix4TextBox.Location = new System.Drawing.Point(6, 86);
            this.prefix4TextBox.Name = "prefix4TextBox";
            this.prefix4TextBox.Size = new System.Drawing.Size(37, 20);
            this.prefix4TextBox.TabIndex = 36;
            this.prefix4TextBox.TextChanged += new System.EventHandler(this.affixTextBox_TextChanged);
            // 
            // prefix2TextBox
            // 
            this.prefix2TextBox.Location = new System.Drawing.Point(6, 32);
            this.prefix2TextBox.Name = "prefix2TextBox";
            this.prefix2TextBox.Size = new System.Drawing.Size(37, 20);
            this.prefix2TextBox.TabIndex = 30;
            this.prefix2TextBox.TextChanged += new System.EventHandler(this.affixTextBox_TextChanged);
            // 
            // suffix2TextBox
            // 
            this.suffix2TextBox.Location = new System.Drawing.Point(255, 32);
            this.suffix2TextBox.Name = "suffix2TextBox";
            this.suffix2TextBox.Size = new System.Drawing.Size(37, 20);
            this.suffix2TextBox.TabIndex = 32;
            this.suffix2TextBox.TextChanged += new System.EventHandler(this.affixTextBox_TextChanged);
            // 
            // suffix4TextBox
            // 
            this.suffix4TextBox.Location = new System.Drawing.Point(255, 86);
            this.suffix4TextBox.Name = "suffix4TextBox";
            this.suffix4TextBox.Size = new System.Drawing.Size(37, 20);
            this.suffix4TextBox.TabIndex = 38;
            this.suffix4TextBox.TextChanged += new System.EventHandler(this.affixTextBox_TextChanged);
            // 
            // field5ComboBox
            // 
            this.field5ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.field5ComboBox.FormattingEnabled = true;
            this.field5ComboBox.Location = new System.Drawing.Point(49, 113);
            this.field5ComboBox.Name = "field5ComboBox";
            this.field5ComboBox.Size = new System.Drawing.Size(200, 21);
            this.field5ComboBox.TabIndex = 43;
            // 
            // prefix5TextBox
            // 
            this.prefix5TextBox.Location = new System.Drawing.Point(6, 113);
            this.prefix5TextBox.Name = "prefix5TextBox";
            this.prefix5TextBox.Size = new System.Drawing.Size(37, 20);
            this.prefix5TextBox.TabIndex = 42;
            // 
            // suffix5TextBox
            // 
            this.suffix5TextBox.Location = new System.Drawing.Point(255, 113);
            this.suffix5TextBox.Name = "suffix5TextBox";
            this.suffix5TextBox.Size = new System.Drawing.Size(37, 20);
            this.suffix5TextBox.TabIndex = 44;
            // 
            // field6ComboBox
            // 
            this.field6ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.field6ComboBox.FormattingEnabled = true;
            this.field6ComboBox.Location = new System.Drawing.Point(49, 140);
            this.field6ComboBox.Name = "field6ComboBox";
            this.field6ComboBox.Size = new System.Drawing.Size(200, 21);
            this.field6ComboBox.TabIndex = 46;
            // 
            // prefix6TextBox
            // 
            this.prefix6TextBox.Location = new System.Drawing.Point(6, 140);
            this.prefix6TextBox.Name = "prefix6TextBox";
            this.prefix6TextBox.Size = new System.Drawing.Size(37, 20);
            this.prefix6TextBox.TabIndex = 45;
            // 
            // suffix6TextBox
            // 
            this.suffix6TextBox.Location = new System.Drawing.Point(255, 140);
            this.suffix6TextBox.Name = "suffix6TextBox";
            this.suffix6TextBox.Size = new System.Drawing.Size(37, 20);
            this.suffix6TextBox.TabIndex = 47;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 216);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(298, 47);
            this.label1.TabIndex = 0;
            this.label1.Text = "~NoteHowToInsertNewLine";
            // 
            // suppressInheritedDataCheckBox
            // 
            this.suppressInheritedDataCheckBox.AutoSize = true;
            this.suppressInheritedDataCheckBox.Location = new System.Drawing.Point(9, 169);
            this.suppressInheritedDataCheckBox.Name = "suppressInheritedDataCheckBox";
            this.suppressInheritedDataCheckBox.Size = new System.Drawing.Size(172, 17);
            this.suppressInheritedDataCheckBox.TabIndex = 48;
            this.suppressInheritedDataCheckBox.Text = "~OptionSuppressInheritedData";
            this.suppressInheritedDataCheckBox.UseVisualStyleBackColor = true;
            // 
            // DesignationFormatControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.suppressInheritedDataCheckBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.field6ComboBox);
            this.Controls.Add(this.prefix6TextBox);
            this.Controls.Add(this.suffix6TextBox);
            this.Controls.Add(this.field5ComboBox);
            this.Controls.Add(this.prefix5TextBox);
            this.Controls.Add(this.suffix5TextBox);
            this.Controls.Add(this.prefix1TextBox);
            this.Controls.Add(this.field1ComboBox);
            this.Controls.Add(this.exampleLabel);
            this.Controls.Add(this.suffix3TextBox);
            this.Controls.Add(this.suffix1TextBox);
            this.Controls.Add(this.prefix3TextBox);
            this.Controls.Add(this.exampleTextBox);
            this.Controls.Add(this.field4ComboBox);
            this.Controls.Add(this.field2ComboBox);
            this.Controls.Add(this.field3ComboBox);
            this.Controls.Add(this.resetButton);
            this.Controls.Add(this.prefix4TextBox);
            this.Controls.Add(this.prefix2TextBox);
            this.Controls.Add(this.suffix2TextBox);
            this.Controls.Add(this.suffix4TextBox);
            this.Name = "DesignationFormatControl";
            this.Size = new System.Drawing.Size(310, 266);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
