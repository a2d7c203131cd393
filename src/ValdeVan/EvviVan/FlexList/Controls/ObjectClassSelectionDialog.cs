/*
 * A modal form that lets the user pick one object class from a list passed to the constructor. The
 * classes fill a drop-down list shown by their translated display names, and the first one is
 * preselected. Each later selection change copies the chosen class into SelectedClass, which the
 * caller reads after the dialog closes. OK and Cancel only set the dialog result, so SelectedClass
 * holds the current pick either way. It stays null when the list is null or empty.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using ValdeVan.EvviVan.FlexList.Base;

namespace ValdeVan.EvviVan.FlexList.Controls
{
    /// <summary>
    /// This dialog allows to select a subclass for evaluation.
    /// </summary>
    public class ObjectClassSelectionDialog : Form
    {
        #region [Private Classes]

        /// <summary>
        /// Displays the translated name of an object class in the combobox
        /// </summary>
        private class ComboItemPair
        {
            /// <summary>
            /// The class itself is kept so the selection handler can return it unchanged, while
            /// ToString supplies the text shown.
            /// </summary>
            public FlexListObjectClass Class
            {
                get;
                set;
            }

            public ComboItemPair(FlexListObjectClass objectClass)
            {
                Class = objectClass;
            }

            public override string ToString()
            {
                // A null class or an empty display name gives a blank entry. Picking it still sets
                // SelectedClass, to null in the first case.
                if (Class == null)
                    return "";
                if (!string.IsNullOrEmpty(Class.DisplayName))
                    return GalriVia.SharedResources.TransProg(Class.DisplayName);
                else
                    return "";
            }
        }

        #endregion

        #region [Members]

        private System.ComponentModel.IContainer components = null;
        private Button buttonHelp;
        private Button buttonOK;
        private Button buttonCancel;
        private Label labelMessage;
        private ComboBox comboBoxObjectClass;

        #endregion

        #region [Constructors]

        /// <summary>
        /// Constructs the dialog with the subclasses to choose from
        /// </summary>
        public ObjectClassSelectionDialog(List<FlexListObjectClass> possibleSubClasses)
        {
            InitializeComponent();

            //replace the designer-based helpbutton handler with a base-library one
            GalriVia.SharedResources.ReplaceHelpButton(this, buttonHelp, buttonHelp_Click);

            GalriVia.SharedResources.TranslateControls(this);

            // The list is filled after translation. Its entries are not designer texts; their text
            // comes from ComboItemPair.ToString.
            FillComboBox(possibleSubClasses);
        }

        #endregion

        private void FillComboBox(List<FlexListObjectClass> possibleSubClasses)
        {
            if (possibleSubClasses == null)
                return;

            try
            {
                // Clearing first keeps the list to exactly the given classes.
                comboBoxObjectClass.Items.Clear();
                if (possibleSubClasses.Count > 0)
                {
                    for (int i = 0; i < possibleSubClasses.Count; i++)
                    {
                        comboBoxObjectClass.Items.Add(new ComboItemPair(possibleSubClasses[i]));
                    }

                    comboBoxObjectClass.SelectedIndex = 0;
                    // Setting SelectedIndex to 0 also fires the change handler, which picks the
                    // same class. With this assignment, the first class is the result even if the
                    // user never opens the list.
                    SelectedClass = possibleSubClasses[0];
                }
            }
            catch (Exception)
            {
            }
        }

        #region [Event Handlers]

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception from opening help is swallowed, and the dialog stays open.
                GalriVia.SharedResources.OpenHelp(this, "flexlist-select-objectclass");
            }
            catch (Exception)
            {
            }
        }
        private void comboBoxObjectClass_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The cast gives null when nothing is selected, and SelectedClass then keeps its
                // last value.
                ComboItemPair item = comboBoxObjectClass.SelectedItem as ComboItemPair;
                if (item != null)
                    SelectedClass = item.Class;
            }
            catch (Exception)
            {
            }
        }

        #endregion

        /// <summary>
        /// Anyone can read this, but only this dialog or a subclass can set it.
        /// </summary>
        public FlexListObjectClass SelectedClass { get; protected set; }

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
            this.labelMessage = new Label();
            this.comboBoxObjectClass = new ComboBox();
            this.SuspendLayout();
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonHelp.Location = new Point(218, 104);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new Size(75, 23);
            this.buttonHelp.TabIndex = 14;
            this.buttonHelp.Text = "~ButtonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new EventHandler(this.buttonHelp_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(56, 104);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 13;
            this.buttonOK.Text = "~ButtonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(137, 104);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 12;
            this.buttonCancel.Text = "~ButtonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // labelMessage
            // 
            this.labelMessage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.labelMessage.Location = new Point(12, 9);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new Size(283, 40);
            this.labelMessage.TabIndex = 15;
            this.labelMessage.Text = "~MessageSelectObjectsToEvaluate";
            // 
            // comboBoxObjectClass
            // 
            this.comboBoxObjectClass.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.comboBoxObjectClass.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxObjectClass.FormattingEnabled = true;
            this.comboBoxObjectClass.Location = new Point(40, 52);
            this.comboBoxObjectClass.Name = "comboBoxObjectClass";
            this.comboBoxObjectClass.Size = new Size(229, 21);
            this.comboBoxObjectClass.TabIndex = 16;
            this.comboBoxObjectClass.SelectedIndexChanged += new EventHandler(this.comboBoxObjectClass_SelectedIndexChanged);
            // 
            // ObjectClassSelectionDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(307, 139);
            this.Controls.Add(this.comboBoxObjectClass);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.MinimumSize = new Size(323, 177);
            this.Name = "ObjectClassSelectionDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "~TitleSelectObjectsToEvaluate";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
