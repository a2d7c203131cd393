/*
 * Shows the caller's layers as a checked list, each box starting from its entry's active flag, and
 * on OK copies the box states back into that same array, so the caller sees the change with no
 * return value. A checkbox above the list starts checked when SharedResources._f2521_ is null;
 * while checked it disables the list and its two helper buttons, and its state is mirrored into
 * ApplyPageSettings. The Help button and the form's help request open the same help topic.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalriVia;
using System.ComponentModel;

namespace EvviVan
{
    /// <summary>
    /// On OK, the active flags are written back into the caller's LayerEntry array.
    /// </summary>
    public partial class FormDrawLayers : Form
    {
        /// <summary>
        /// Changed only by the checkbox handler; it stays false when the checkbox starts unchecked,
        /// because no CheckedChanged event fires then.
        /// </summary>
        public bool ApplyPageSettings;

        private System.ComponentModel.IContainer components;
        private CheckedListBox layerselectbox;
        public Button buttonHelp;
        public Button ButtonCancel;
        public Button ButtonOK;
        private Button invertselectionbutton;
        private Button selectallbutton;
        private CheckBox checkBoxApplyPageSettings;

        public FormDrawLayers(LayerEntry[] layerList)
        {
            InitializeComponent();
            GalriVia.SharedResources.TranslateControls(this);
            GalriVia.SharedResources.ReplaceHelpButton(this, buttonHelp, new CancelEventHandler(Form_HelpButtonClicked));
            layers = layerList;
            foreach (LayerEntry lay in layers) layerselectbox.Items.Add(lay.name, lay.active);
            // Setting Checked to true here raises CheckedChanged, which disables the list and sets
            // ApplyPageSettings. Setting it to false leaves the initial unchecked state and raises
            // nothing.
            checkBoxApplyPageSettings.Checked = SharedResources._f2521_ == null;
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // Index i matches the list because items were added in array order and none are
            // removed. LayerEntry is a struct, so writing through layers[i] changes the caller's
            // array element, where a foreach copy would not. This runs even when the list is
            // disabled.
            for (int i = 0; i < layers.Length; i++) layers[i].active = layerselectbox.GetItemChecked(i);
        }

        public struct LayerEntry
        {
            public string name;
            public bool active;
        }
        private LayerEntry[] layers;

		private void selectallbutton_Click(object sender, EventArgs e)
		{
            for (int i = 0; i < layerselectbox.Items.Count; i++) layerselectbox.SetItemChecked(i, true);
        }

		private void invertselectionbutton_Click(object sender, EventArgs e)
		{
            for (int i = 0; i < layerselectbox.Items.Count; i++) layerselectbox.SetItemChecked(i, !layerselectbox.GetItemChecked(i));
        }

        private void checkBoxApplyPageSettings_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxApplyPageSettings.Checked)
            {
                layerselectbox.Enabled = false;
                selectallbutton.Enabled = false;
                invertselectionbutton.Enabled = false;
            }
            else
            {
                layerselectbox.Enabled = true;
                selectallbutton.Enabled = true;
                invertselectionbutton.Enabled = true;
            }
            ApplyPageSettings = checkBoxApplyPageSettings.Checked;
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            GalriVia.SharedResources.OpenHelp(this, "dialog-print");
        }
        private void Form_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            this.buttonHelp_Click(sender, new EventArgs());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region UiAufbauCode
        private void InitializeComponent()
        {
            this.layerselectbox = new System.Windows.Forms.CheckedListBox();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.invertselectionbutton = new System.Windows.Forms.Button();
            this.selectallbutton = new System.Windows.Forms.Button();
            this.checkBoxApplyPageSettings = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // layerselectbox
            // 
            this.layerselectbox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.layerselectbox.CheckOnClick = true;
            this.layerselectbox.FormattingEnabled = true;
            this.layerselectbox.HorizontalScrollbar = true;
            this.layerselectbox.Location = new System.Drawing.Point(12, 42);
            this.layerselectbox.Name = "layerselectbox";
            this.layerselectbox.Size = new System.Drawing.Size(410, 274);
            this.layerselectbox.TabIndex = 0;
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.Location = new System.Drawing.Point(347, 377);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 3;
            this.buttonHelp.Text = "~ButtonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(266, 377);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 2;
            this.ButtonCancel.Text = "~ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOK.Location = new System.Drawing.Point(185, 377);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.TabIndex = 1;
            this.ButtonOK.Text = "~ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // invertselectionbutton
            // 
            this.invertselectionbutton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.invertselectionbutton.Location = new System.Drawing.Point(278, 335);
            this.invertselectionbutton.Name = "invertselectionbutton";
            this.invertselectionbutton.Size = new System.Drawing.Size(144, 23);
            this.invertselectionbutton.TabIndex = 5;
            this.invertselectionbutton.Text = "~ButtonInvertSelection";
            this.invertselectionbutton.UseVisualStyleBackColor = true;
            this.invertselectionbutton.Click += new System.EventHandler(this.invertselectionbutton_Click);
            // 
            // selectallbutton
            // 
            this.selectallbutton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.selectallbutton.Location = new System.Drawing.Point(128, 335);
            this.selectallbutton.Name = "selectallbutton";
            this.selectallbutton.Size = new System.Drawing.Size(144, 23);
            this.selectallbutton.TabIndex = 4;
            this.selectallbutton.Text = "~ButtonSelectAll";
            this.selectallbutton.UseVisualStyleBackColor = true;
            this.selectallbutton.Click += new System.EventHandler(this.selectallbutton_Click);
            // 
            // checkBoxApplyPageSettings
            // 
            this.checkBoxApplyPageSettings.AutoSize = true;
            this.checkBoxApplyPageSettings.Location = new System.Drawing.Point(12, 12);
            this.checkBoxApplyPageSettings.Name = "checkBoxApplyPageSettings";
            this.checkBoxApplyPageSettings.Size = new System.Drawing.Size(153, 17);
            this.checkBoxApplyPageSettings.TabIndex = 6;
            this.checkBoxApplyPageSettings.Text = "~OptionApplyPageSettings";
            this.checkBoxApplyPageSettings.UseVisualStyleBackColor = true;
            this.checkBoxApplyPageSettings.CheckedChanged += new System.EventHandler(this.checkBoxApplyPageSettings_CheckedChanged);
            // 
            // FormDrawLayers
            // 
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(434, 412);
            this.Controls.Add(this.checkBoxApplyPageSettings);
            this.Controls.Add(this.invertselectionbutton);
            this.Controls.Add(this.selectallbutton);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.layerselectbox);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 300);
            this.Name = "FormDrawLayers";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "~TitleDrawingLayers";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
