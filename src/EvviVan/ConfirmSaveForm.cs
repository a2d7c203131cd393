/*
 * Shows a dialog that asks which changed circuits and projects to save, working directly on the
 * ArrayList passed in by the caller. Load lists each item as checked text ending in "(file_name)".
 * Save removes unchecked items from that list, Discard empties it, and Cancel leaves it alone. The
 * caller reads the list after the dialog closes. Save and Discard both return DialogResult.OK, so
 * an empty list is what tells them apart.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

namespace EvviVan
{
    public partial class ConfirmSaveForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the caller's own list object, not a copy, so removals here are visible to the
        /// caller.
        /// </summary>
        public System.Collections.ArrayList list;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckedListBox checkedListBox;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.Button ButtonCancel;
        public System.Windows.Forms.Button ButtonOK;
        public System.Windows.Forms.Button ButtonDiscard;

        /// <summary>
        /// A null argument keeps the designer text for that caption.
        /// </summary>
        public ConfirmSaveForm(ArrayList items,
            string title, string text,
            string save_button, string discard_button)
        {
            InitializeComponent();
            if (title != null) this.Text = title;
            if (text != null) label1.Text = text;
            if (save_button != null) ButtonOK.Text = save_button;
            if (discard_button != null) ButtonDiscard.Text = discard_button;
            GalriVia.SharedResources.TranslateControls(this);
            // These two replacements put a line break after every period, for example "Saved.
            // Continue?" becomes "Saved.\nContinue?".
            this.label1.Text = this.label1.Text.Replace(". ", ".");
            this.label1.Text = this.label1.Text.Replace(".", ".\n");
            list = items;
        }

        public ConfirmSaveForm(ArrayList items)
        {
            InitializeComponent();
            GalriVia.SharedResources.TranslateControls(this);
            this.label1.Text = this.label1.Text.Replace(". ", ".");
            this.label1.Text = this.label1.Text.Replace(".", ".\n");
            list = items;
        }

        /// <summary>
        /// Maps a list entry back to its object by looking for "(file_name)" in the text. The first
        /// match in list order wins, and null is returned when nothing matches.
        /// </summary>
        private object FindItem(string filename)
        {
            foreach (Object obj in list)
            {
                if (obj is GalriVia.FTCircuit)
                {
                    GalriVia.FTCircuit cir = (GalriVia.FTCircuit)obj;
                    if (!filename.Contains("(" + cir.file_name + ")")) continue;
                    return cir;
                }
                else if (obj is GalriVia.FTProject)
                {
                    GalriVia.FTProject prj = (GalriVia.FTProject)obj;
                    if (filename.Contains("(" + prj.file_name + ")")) return prj;
                }
            }

            return null;
        }

        int layout_offset_x; int layout_offset_y;

        private void ConfirmSaveForm_Load(object sender, EventArgs e)
        {
            // Every item starts checked, so by default everything is saved. Objects of other types
            // are not listed.
            foreach (object obj in list)
            {
                try
                {
                    if (obj is GalriVia.FTCircuit)
                    {
                        GalriVia.FTCircuit cir = (GalriVia.FTCircuit)obj;
                        checkedListBox.Items.Add(cir.description + " (" + cir.file_name + ")", true);
                    }
                    else if (obj is GalriVia.FTProject)
                    {
                        GalriVia.FTProject prj = (GalriVia.FTProject)obj;
                        // The fallback text still contains "(file_name)", so FindItem can match
                        // it.
                        if (prj.ProjectTree != null && prj.ProjectTree.text != null)
                            checkedListBox.Items.Add(prj.ProjectTree.text + " (" + prj.file_name + ")", true);
                        else
                            checkedListBox.Items.Add("(" + prj.file_name + ")", true);
                    }
                }
                catch
                {
                }
            }

            // Records the margin around the list at load so that Resize can keep it.
            layout_offset_x = this.Width - checkedListBox.Width;
            layout_offset_y = this.Height - checkedListBox.Height;

            // When both flags are set, cancelling is blocked and the window has no close box, so
            // the user must save or discard.
            if (GalriVia.SharedResources._f253b_ && ApplicationWindow._f1362_)
            {
                this.ButtonCancel.Enabled = false;
                this.CancelButton = null;
                this.ControlBox = false;
            }
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // Indexes walk the checked list, not `list`, so removing from `list` does not shift
            // the loop.
            for (int i = 0; i < checkedListBox.Items.Count; i++)
            {
                if (!checkedListBox.GetItemChecked(i))
                {
                    try
                    {
                        list.Remove(FindItem(checkedListBox.GetItemText(checkedListBox.Items[i])));
                    }
                    catch
                    {
                    }
                }
            }
        }

        private void ConfirmSaveForm_Resize(object sender, EventArgs e)
        {
            // Both offsets stay zero until Load runs, so this skips resizes that happen before it.
            if (layout_offset_x > 0 && layout_offset_y > 0)
            {
                checkedListBox.Width = this.Width - layout_offset_x;
                checkedListBox.Height = this.Height - layout_offset_y;
            }
        }
        private void ButtonDiscard_Click(object sender, EventArgs e)
        {
            // Emptying the list tells the caller to save nothing.
            list.Clear();
            Close();
        }

        private void ConfirmSaveForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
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

        private void InitializeComponent()
        {
            this.checkedListBox = new System.Windows.Forms.CheckedListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.ButtonDiscard = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // checkedListBox
            // 
            this.checkedListBox.CheckOnClick = true;
            this.checkedListBox.FormattingEnabled = true;
            this.checkedListBox.HorizontalScrollbar = true;
            this.checkedListBox.Location = new System.Drawing.Point(12, 42);
            this.checkedListBox.Name = "checkedListBox";
            this.checkedListBox.Size = new System.Drawing.Size(470, 184);
            this.checkedListBox.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(151, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "~MessageItemsHaveChanged";
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(407, 248);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 4;
            this.ButtonCancel.Text = "~ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOK.Location = new System.Drawing.Point(75, 248);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(160, 23);
            this.ButtonOK.TabIndex = 2;
            this.ButtonOK.Text = "~ButtonSaveSelected";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // ButtonDiscard
            // 
            this.ButtonDiscard.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.ButtonDiscard.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonDiscard.Location = new System.Drawing.Point(241, 248);
            this.ButtonDiscard.Name = "ButtonDiscard";
            this.ButtonDiscard.Size = new System.Drawing.Size(160, 23);
            this.ButtonDiscard.TabIndex = 3;
            this.ButtonDiscard.Text = "~ButtonDiscardAllChanges";
            this.ButtonDiscard.UseVisualStyleBackColor = true;
            this.ButtonDiscard.Click += new System.EventHandler(this.ButtonDiscard_Click);
            // 
            // ConfirmSaveForm
            // 
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(494, 283);
            this.Controls.Add(this.ButtonDiscard);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkedListBox);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(450, 300);
            this.Name = "ConfirmSaveForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "~TitleConfirmSave";
            this.Load += new System.EventHandler(this.ConfirmSaveForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfirmSaveForm_FormClosing);
            this.Resize += new System.EventHandler(this.ConfirmSaveForm_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
