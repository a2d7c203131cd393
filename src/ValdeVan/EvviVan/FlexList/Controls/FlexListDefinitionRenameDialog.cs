/*
 * A small modal form that places a NameAndCategoryControl above Help, OK and Cancel buttons. The
 * control is public so the caller can assign its ListDefinition before showing the dialog. OK and
 * Cancel only set the dialog result through AcceptButton and CancelButton. The hosted control
 * writes name and category edits into the definition as the user makes them, so nothing here
 * undoes them on Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValdeVan.EvviVan.FlexList.Controls;

namespace ValdeVan.EvviVan.FlexList.Controls
{
    /// <summary>
    /// This dialog allows to rename a definition and to edit their other properties.
    /// </summary>
    public class FlexListDefinitionRenameDialog : Form
    {
        #region [Members]

        private System.ComponentModel.IContainer components = null;
        private Button buttonHelp;
        private Button buttonOK;
        private Button buttonCancel;

        /// <summary>
        /// The control that displays and edits the name and category of a definition.
        /// </summary>
        public NameAndCategoryControl nameAndCategoryControl1;

        #endregion

        #region [Constructors]

        public FlexListDefinitionRenameDialog()
        {
            // The buttons and hosted control must exist before the help button is rewired and the
            // texts are translated below.
            InitializeComponent();

            //replace the designer-based helpbutton handler with a base-library one
            GalriVia.SharedResources.ReplaceHelpButton(this, buttonHelp, buttonHelp_Click);
            GalriVia.SharedResources.TranslateControls(this);
        }

        #endregion

        #region [Event Handlers]

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception from opening help is swallowed, and the dialog stays open.
                GalriVia.SharedResources.OpenHelp(this, "flexlist-rename-definition");
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region [Designer]

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonHelp = new Button();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.nameAndCategoryControl1 = new NameAndCategoryControl();
            this.SuspendLayout();
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonHelp.Location = new Point(472, 100);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new Size(75, 23);
            this.buttonHelp.TabIndex = 11;
            this.buttonHelp.Text = "~ButtonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(310, 100);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 10;
            this.buttonOK.Text = "~ButtonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(391, 100);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "~ButtonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // nameAndCategoryControl1
            // 
            this.nameAndCategoryControl1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.nameAndCategoryControl1.Location = new Point(12, 12);
            this.nameAndCategoryControl1.MinimumSize = new Size(400, 66);
            this.nameAndCategoryControl1.Name = "nameAndCategoryControl1";
            this.nameAndCategoryControl1.Size = new Size(535, 66);
            this.nameAndCategoryControl1.TabIndex = 12;
            // 
            // FlexListDefinitionRenameDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(557, 135);
            this.Controls.Add(this.nameAndCategoryControl1);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.DoubleBuffered = true;
            this.MinimumSize = new Size(500, 170);
            this.Name = "FlexListDefinitionRenameDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "~TitleRenameListTemplate";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
