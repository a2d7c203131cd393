/*
 * Shows a modal dialog where the user picks a name to add, in one of three ways: from a predefined
 * list, from a list of online entries, or as a typed name with a chosen data type. The choice is
 * handed back through public fields. When a language array is passed, the same dialog adds a
 * language instead: the predefined list is filled with language identifiers, and the online and
 * data-type controls are hidden. The load handler fills the lists and checks a radio button, the
 * radio buttons switch which inputs are enabled, and the OK handler writes AttributeName,
 * AttributeType and AttributeFormat. The OK handler also keeps the dialog open when the name is
 * empty or already present.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace ManageDataBase
{
    public class AddAttributeForm : Form
    {
        /// <summary>
        /// Names that are already present; this must be non-null, because list filling and the OK
        /// check both call Contains on it without a test. Candidates found here are left out of the
        /// combo boxes, and a typed name found here is refused.
        /// </summary>
        private List<string> existingAttributes = null;
        /// <summary>
        /// Requested starting mode. OnFormLoad forces it to false when no predefined entry remains,
        /// which checks the user-defined radio instead and disables the predefined one.
        /// </summary>
        private bool showPredefined = true;
        /// <summary>
        /// Result fields that the caller reads after the dialog closes. They are written only in
        /// OnButtonOKClick, which derives type and format from the checked radio and the data type
        /// index.
        /// </summary>
        public string AttributeName = string.Empty;
        public Type AttributeType = typeof(string);
        public string AttributeFormat = "";
        /// <summary>
        /// When non-null, the dialog switches to language mode in the constructor and in
        /// OnFormLoad, and the help topic changes too.
        /// </summary>
        private GalriVia.DkiDatabase.LanguageEntry[] languages;

        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.Button ButtonHelp;
        public System.Windows.Forms.Button ButtonCancel;
        public System.Windows.Forms.Button ButtonOK;
        private System.Windows.Forms.Label labelUserDefinedName;
        private System.Windows.Forms.Label labelDataType;
        public System.Windows.Forms.TextBox textBoxUserDefinedName;
        public System.Windows.Forms.ComboBox comboBoxDataType;
        private System.Windows.Forms.RadioButton radioPredefined;
        private System.Windows.Forms.RadioButton radioUserDefined;
        private System.Windows.Forms.Label labelPredefinedName;
        public System.Windows.Forms.ComboBox comboBoxPredefined;
        private System.Windows.Forms.Label labelOnlineName;
        public System.Windows.Forms.ComboBox comboBoxOnline;
        private System.Windows.Forms.RadioButton radioOnline;


        public AddAttributeForm(List<string> existing_attrs, bool show_predefined, GalriVia.DkiDatabase.LanguageEntry[] dki_lngs)
        {
            this.InitializeComponent();
            // The replacement help handler is OnHelpButtonClicked, which cancels the event and
            // opens the same topic as ButtonHelp.
            GalriVia.SharedResources.ReplaceHelpButton(this, this.ButtonHelp, new System.ComponentModel.CancelEventHandler(OnHelpButtonClicked));

            this.existingAttributes = existing_attrs;
            this.showPredefined = show_predefined;

            //Table Editor
            //---------------
            this.languages = dki_lngs;
            // The captions are set before TranslateControls runs, so the language-mode keys go
            // through it together with the designer texts.
            if (this.languages != null)
            {
                this.Text = "~ButtonAddLanguage";
                this.radioPredefined.Text = "~OptionPredefinedLanguage";
                this.radioUserDefined.Text = "~OptionUserDefinedLanguage";
                this.labelPredefinedName.Text = this.labelUserDefinedName.Text = "~LabelLanguage";

                this.radioOnline.Visible = false;
                this.comboBoxOnline.Visible = false;
                this.labelOnlineName.Visible = false;
                this.comboBoxDataType.Visible = false;
                this.labelDataType.Visible = false;
            }

            GalriVia.SharedResources.TranslateControls(this);
            // Removes leading and trailing dots from the translated title, e.g. "Add attribute..."
            // becomes "Add attribute".
            this.Text = this.Text.Trim(".".ToCharArray());

            // When SharedResources._f24ff_ returns false for _f24f9_.FluidDrawV6, the online
            // radio, label and combo are hidden, whatever the mode.
            if (!GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.FluidDrawV6)) 
                this.radioOnline.Visible = this.labelOnlineName.Visible = this.comboBoxOnline.Visible = false;
        }

        /// <summary>
        /// Shared CheckedChanged handler that reads all three radios at once. radioOnline has no
        /// handler of its own, but checking it unchecks the sibling radio that was checked, and
        /// that sibling's event runs this method. The data type combo follows the user-defined
        /// radio.
        /// </summary>
        private void OnControlCheckedChanged(object sender, EventArgs e)
        {
            bool predefinedAttr = this.radioPredefined.Checked;
            bool onlineAttr = this.radioOnline.Checked;
            bool userDefinedAttr = this.radioUserDefined.Checked;
            this.comboBoxPredefined.Enabled = predefinedAttr;
            this.comboBoxOnline.Enabled = onlineAttr;
            this.textBoxUserDefinedName.Enabled = userDefinedAttr;
            this.comboBoxDataType.Enabled = userDefinedAttr;
        }

        /// <summary>
        /// Adds a candidate only if its text is not already in existingAttributes, so the lists
        /// never offer a duplicate. List.Contains compares by exact, case-sensitive string
        /// equality.
        /// </summary>
        private void AddAttributeItem(List<AttributeItem> attr_list, string text, string descr)
        {
            if (!this.existingAttributes.Contains(text)) attr_list.Add(new AttributeItem(text, descr));    
        }

        private void AddAttributeItem(List<AttributeItem> attr_list, string text)
        {
            this.AddAttributeItem(attr_list, text, null);
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            // OnButtonOKClick relies on this order: index 0 string, 1 number (double), 2 integer
            // (int), 3 file link (string with "uri" format). The fourth entry is added only when
            // the _f24ff_ check passes.
            if (!GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.FluidDrawV6))
            {
                this.comboBoxDataType.Items.AddRange(new string[] { GalriVia.SharedResources.TransProg("~DataTypeString"), 
                                                         GalriVia.SharedResources.TransProg("~DataTypeNumber"),
                                                         GalriVia.SharedResources.TransProg("~DataTypeInteger") });
            }
            else
            {
                this.comboBoxDataType.Items.AddRange(new string[] { GalriVia.SharedResources.TransProg("~DataTypeString"), 
                                                         GalriVia.SharedResources.TransProg("~DataTypeNumber"),
                                                         GalriVia.SharedResources.TransProg("~DataTypeInteger"),
                                                         GalriVia.SharedResources.TransProg("~DataTypeFileLink") });
            }

            List<AttributeItem> predefinedAttr = new List<AttributeItem>();
            List<AttributeItem> onlineAttr = new List<AttributeItem>();

            // In language mode only the predefined list is filled, so onlineAttr stays empty and
            // the online combo gets no items.
            if (this.languages != null)
            {
                foreach (GalriVia.DkiDatabase.LanguageEntry lng in this.languages)
                    this.AddAttributeItem(predefinedAttr, lng.ident);
            }
            else
            {
                this.AddAttributeItem(predefinedAttr, GalriVia.FTConst._f2f5a_);
                this.AddAttributeItem(predefinedAttr, GalriVia.FTConst._f2f5b_);
                this.AddAttributeItem(predefinedAttr, GalriVia.FTConst._f2f5c_);
                this.AddAttributeItem(predefinedAttr, GalriVia.FTConst._f2f5d_);
                this.AddAttributeItem(predefinedAttr, GalriVia.FTConst._f2f5e_);
                this.AddAttributeItem(predefinedAttr, GalriVia.FTConst._f2f5f_);
                this.AddAttributeItem(predefinedAttr, GalriVia.FTConst._f2f60_);
                this.AddAttributeItem(predefinedAttr, GalriVia.FTConst._f2f61_);
                this.AddAttributeItem(predefinedAttr, GalriVia.FTConst._f2f62_);
                this.AddAttributeItem(predefinedAttr, GalriVia.FTConst._f2f63_);
                this.AddAttributeItem(predefinedAttr, GalriVia.FTConst._f2f64_);
                this.AddAttributeItem(predefinedAttr, GalriVia.FTConst._f2f7e_, "~TabElectricCable");
                this.AddAttributeItem(predefinedAttr, GalriVia.FTConst._f2f7f_, "~TabElectricCable");
                this.AddAttributeItem(predefinedAttr, GalriVia.FTConst._f2f80_, "~TabElectricCable");
                this.AddAttributeItem(predefinedAttr, GalriVia.FTConst._f2f81_, "~TabFluidicTube");
                this.AddAttributeItem(predefinedAttr, GalriVia.FTConst._f2f82_, "~TabFluidicTube");
                this.AddAttributeItem(onlineAttr, GalriVia.FTConst._f2f68_);
                this.AddAttributeItem(onlineAttr, GalriVia.FTConst._f2f69_);
                this.AddAttributeItem(onlineAttr, GalriVia.FTConst._f2f6a_);
                this.AddAttributeItem(onlineAttr, GalriVia.FTConst._f2f6b_);
                this.AddAttributeItem(onlineAttr, GalriVia.FTConst._f2f6c_);
                this.AddAttributeItem(onlineAttr, GalriVia.FTConst._f2f6d_);
                this.AddAttributeItem(onlineAttr, GalriVia.FTConst._f2f6e_);
                this.AddAttributeItem(onlineAttr, GalriVia.FTConst._f2f6f_);
            }

            // If every candidate was filtered out, the predefined mode cannot be offered, so
            // showPredefined is cleared regardless of what the caller asked for.
            if (predefinedAttr.Count > 0)
            {
                this.comboBoxPredefined.Items.AddRange(predefinedAttr.ToArray());
                this.comboBoxPredefined.SelectedIndex = 0;
            }
            else
                this.showPredefined = false;

            if (onlineAttr.Count > 0)
            {
                this.comboBoxOnline.Items.AddRange(onlineAttr.ToArray());
                this.comboBoxOnline.SelectedIndex = 0;
            }

            if (this.showPredefined)
                this.radioPredefined.Checked = true;
            else
            {
                this.radioUserDefined.Checked = true;
                this.radioPredefined.Enabled = false;
            }

            // Called directly so the enabled states match the checked radio even if setting
            // Checked raised no CheckedChanged event.
            this.OnControlCheckedChanged(sender, e);

            // Starts the data type at the first entry, string.
            this.comboBoxDataType.SelectedIndex = 0;
        }

        private void OnButtonOKClick(object sender, EventArgs e)
        {
            // Reset on every click so that a "uri" format from an earlier choice does not carry
            // over to a plain one.
            this.AttributeFormat = string.Empty;

            if (this.radioPredefined.Checked)
            {
                // The name comes from AttributeItem.text, the untranslated value, not from the
                // displayed ToString text.
                this.AttributeName = ((AttributeItem)this.comboBoxPredefined.SelectedItem).text;
                this.AttributeType = typeof(string);
            }
            else if (this.radioOnline.Checked)
            {
                // The online combo can be empty (in language mode, or when every entry already
                // exists), so SelectedItem can be null. AttributeName then keeps its earlier value
                // and the check below decides.
                if (this.comboBoxOnline.SelectedItem != null)
                    this.AttributeName = ((AttributeItem)this.comboBoxOnline.SelectedItem).text;
                this.AttributeType = typeof(string);
                this.AttributeFormat = "uri";
            }
            else if (this.textBoxUserDefinedName.Text.Length > 0)
            {
                this.AttributeName = this.textBoxUserDefinedName.Text;
                // Example: typing "Weight" and choosing Number (index 1) gives double with an
                // empty format; File link (index 3) gives string with "uri".
                if (this.comboBoxDataType.SelectedIndex == 1)
                    this.AttributeType = typeof(double);
                else if (this.comboBoxDataType.SelectedIndex == 2)
                    this.AttributeType = typeof(int);
                else if (this.comboBoxDataType.SelectedIndex == 3)
                {
                    this.AttributeType = typeof(string);
                    this.AttributeFormat = "uri";
                }
                else
                    this.AttributeType = typeof(string);
            }

            // ButtonOK carries DialogResult.OK, but setting None here in its Click handler keeps
            // the dialog open. This happens when no name was picked or typed, or when the name is
            // already in existingAttributes.
            if (this.AttributeName == null || this.AttributeName.Length < 1 || this.existingAttributes.Contains(this.AttributeName))
                this.DialogResult = System.Windows.Forms.DialogResult.None;
        }

        /// <summary>
        /// Picks the help topic by mode: the language-table topic when languages was passed,
        /// otherwise the attribute topic.
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            if (this.languages != null)
            {
                GalriVia.SharedResources.OpenHelp(this, "dlg-translation-table-add-lang");
                return;
            }
            GalriVia.SharedResources.OpenHelp(this, "dlg-product-db-add-attr");
        }

        /// <summary>
        /// Handler given to ReplaceHelpButton; it sets Cancel to true, then opens the same topic as
        /// ButtonHelp.
        /// </summary>
        private void OnHelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            this.buttonHelp_Click(sender, new System.EventArgs());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. ButtonOK is the AcceptButton and ButtonCancel the CancelButton, so
        /// Enter and Esc follow the same DialogResult paths as the buttons. Texts starting with "~"
        /// are the keys that the constructor passes through TranslateControls.
        /// </summary>
        private void InitializeComponent()
        {
            this.ButtonHelp = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.labelUserDefinedName = new System.Windows.Forms.Label();
            this.textBoxUserDefinedName = new System.Windows.Forms.TextBox();
            this.comboBoxDataType = new System.Windows.Forms.ComboBox();
            this.labelDataType = new System.Windows.Forms.Label();
            this.radioPredefined = new System.Windows.Forms.RadioButton();
            this.radioUserDefined = new System.Windows.Forms.RadioButton();
            this.labelPredefinedName = new System.Windows.Forms.Label();
            this.comboBoxPredefined = new System.Windows.Forms.ComboBox();
            this.labelOnlineName = new System.Windows.Forms.Label();
            this.comboBoxOnline = new System.Windows.Forms.ComboBox();
            this.radioOnline = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.ButtonHelp.Location = new System.Drawing.Point(279, 234);
            this.ButtonHelp.Name = "ButtonHelp";
            this.ButtonHelp.Size = new System.Drawing.Size(75, 23);
            this.ButtonHelp.TabIndex = 2;
            this.ButtonHelp.Text = "~ButtonHelp";
            this.ButtonHelp.UseVisualStyleBackColor = true;
            this.ButtonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(198, 234);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 1;
            this.ButtonCancel.Text = "~ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOK.Location = new System.Drawing.Point(117, 234);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.TabIndex = 0;
            this.ButtonOK.Text = "~ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.OnButtonOKClick);
            // 
            // labelUserDefinedName
            // 
            this.labelUserDefinedName.AutoSize = true;
            this.labelUserDefinedName.Location = new System.Drawing.Point(21, 160);
            this.labelUserDefinedName.Name = "labelUserDefinedName";
            this.labelUserDefinedName.Size = new System.Drawing.Size(107, 13);
            this.labelUserDefinedName.TabIndex = 10;
            this.labelUserDefinedName.Text = "~LabelAttributeName";
            // 
            // textBoxUserDefinedName
            // 
            this.textBoxUserDefinedName.Location = new System.Drawing.Point(141, 157);
            this.textBoxUserDefinedName.MaxLength = 256;
            this.textBoxUserDefinedName.Name = "textBoxUserDefinedName";
            this.textBoxUserDefinedName.Size = new System.Drawing.Size(214, 20);
            this.textBoxUserDefinedName.TabIndex = 11;
            // 
            // comboBoxDataType
            // 
            this.comboBoxDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDataType.FormattingEnabled = true;
            this.comboBoxDataType.Location = new System.Drawing.Point(141, 183);
            this.comboBoxDataType.Name = "comboBoxDataType";
            this.comboBoxDataType.Size = new System.Drawing.Size(132, 21);
            this.comboBoxDataType.TabIndex = 13;
            // 
            // labelDataType
            // 
            this.labelDataType.AutoSize = true;
            this.labelDataType.Location = new System.Drawing.Point(21, 186);
            this.labelDataType.Name = "labelDataType";
            this.labelDataType.Size = new System.Drawing.Size(87, 13);
            this.labelDataType.TabIndex = 12;
            this.labelDataType.Text = "~LabelDataType";
            // 
            // radioPredefined
            // 
            this.radioPredefined.AutoSize = true;
            this.radioPredefined.Location = new System.Drawing.Point(12, 12);
            this.radioPredefined.Name = "radioPredefined";
            this.radioPredefined.Size = new System.Drawing.Size(153, 17);
            this.radioPredefined.TabIndex = 3;
            this.radioPredefined.TabStop = true;
            this.radioPredefined.Text = "~OptionPredefinedAttribute";
            this.radioPredefined.UseVisualStyleBackColor = true;
            this.radioPredefined.CheckedChanged += new System.EventHandler(this.OnControlCheckedChanged);
            // 
            // radioUserDefined
            // 
            this.radioUserDefined.AutoSize = true;
            this.radioUserDefined.Location = new System.Drawing.Point(12, 130);
            this.radioUserDefined.Name = "radioUserDefined";
            this.radioUserDefined.Size = new System.Drawing.Size(161, 17);
            this.radioUserDefined.TabIndex = 9;
            this.radioUserDefined.TabStop = true;
            this.radioUserDefined.Text = "~OptionUserDefinedAttribute";
            this.radioUserDefined.UseVisualStyleBackColor = true;
            this.radioUserDefined.CheckedChanged += new System.EventHandler(this.OnControlCheckedChanged);
            // 
            // labelPredefinedName
            // 
            this.labelPredefinedName.AutoSize = true;
            this.labelPredefinedName.Location = new System.Drawing.Point(21, 39);
            this.labelPredefinedName.Name = "labelPredefinedName";
            this.labelPredefinedName.Size = new System.Drawing.Size(107, 13);
            this.labelPredefinedName.TabIndex = 4;
            this.labelPredefinedName.Text = "~LabelAttributeName";
            // 
            // comboBoxPredefined
            // 
            this.comboBoxPredefined.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPredefined.FormattingEnabled = true;
            this.comboBoxPredefined.Location = new System.Drawing.Point(141, 36);
            this.comboBoxPredefined.Name = "comboBoxPredefined";
            this.comboBoxPredefined.Size = new System.Drawing.Size(213, 21);
            this.comboBoxPredefined.TabIndex = 5;
            // 
            // labelOnlineName
            // 
            this.labelOnlineName.AutoSize = true;
            this.labelOnlineName.Location = new System.Drawing.Point(21, 98);
            this.labelOnlineName.Name = "labelOnlineName";
            this.labelOnlineName.Size = new System.Drawing.Size(107, 13);
            this.labelOnlineName.TabIndex = 7;
            this.labelOnlineName.Text = "~LabelAttributeName";
            // 
            // comboBoxOnline
            // 
            this.comboBoxOnline.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOnline.FormattingEnabled = true;
            this.comboBoxOnline.Location = new System.Drawing.Point(141, 95);
            this.comboBoxOnline.Name = "comboBoxOnline";
            this.comboBoxOnline.Size = new System.Drawing.Size(213, 21);
            this.comboBoxOnline.TabIndex = 8;
            // 
            // radioOnline
            // 
            this.radioOnline.AutoSize = true;
            this.radioOnline.Location = new System.Drawing.Point(12, 71);
            this.radioOnline.Name = "radioOnline";
            this.radioOnline.Size = new System.Drawing.Size(157, 17);
            this.radioOnline.TabIndex = 6;
            this.radioOnline.TabStop = true;
            this.radioOnline.Text = "~OptionPredefinedOnlineService";
            this.radioOnline.UseVisualStyleBackColor = true;
            // 
            // AddAttributeForm
            // 
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(366, 269);
            this.Controls.Add(this.labelOnlineName);
            this.Controls.Add(this.comboBoxOnline);
            this.Controls.Add(this.radioOnline);
            this.Controls.Add(this.labelPredefinedName);
            this.Controls.Add(this.comboBoxPredefined);
            this.Controls.Add(this.radioUserDefined);
            this.Controls.Add(this.radioPredefined);
            this.Controls.Add(this.labelDataType);
            this.Controls.Add(this.comboBoxDataType);
            this.Controls.Add(this.textBoxUserDefinedName);
            this.Controls.Add(this.labelUserDefinedName);
            this.Controls.Add(this.ButtonHelp);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddAttributeForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "~TitleAddAttribute";
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Combo box item holding the raw text that becomes AttributeName, plus an optional
        /// description; the combo shows its ToString result.
        /// </summary>
        private class AttributeItem
        {
            public string text;
            public string description;

            public AttributeItem(string t, string d)
            {
                this.text = t;
                this.description = d;
            }

            public override string ToString()
            {
                // Display string: the translated text, followed by the translated description in
                // parentheses when one is set. An entry added with "~TabElectricCable" shows as
                // "<name> (<tab caption>)"; a null or empty description shows the name alone.
                string str = GalriVia.SharedResources.TransProg(this.text);
                if (!string.IsNullOrEmpty(this.description))
                    str += " (" + GalriVia.SharedResources.TransProg(this.description) + ")";
                return str;
            }
        }
    }
}
