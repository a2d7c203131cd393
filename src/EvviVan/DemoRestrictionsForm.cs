/*
 * Shows a fixed-size dialog with a read-only, scrollable multi-line text box and one OK button
 * that closes it with DialogResult.OK. The constructor builds the layout, passes the controls to
 * SharedResources.TranslateControls, and then splits the list text into one indented line per
 * asterisk.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvviVan;
using GalriVia;
using System.Resources;
using System.ComponentModel.Design;
namespace EvviVan
{
        public class DemoRestrictionsForm : Form
        {
                private IContainer components;

                private Button okButton;

                private System.Windows.Forms.TextBox restrictionsTextBox;

                public DemoRestrictionsForm()
                {
                        this.InitializeComponent();
                        SharedResources.TranslateControls(this);
                        // This runs after translation, so it acts on the translated text. Each '*'
                        // becomes a line break followed by " *", so "a*b" shows as "a" with " *b"
                        // on the next line.
                        this.restrictionsTextBox.Text = this.restrictionsTextBox.Text.Replace("*", Environment.NewLine + " *");
                }

                protected override void Dispose(bool disposing)
                {
                        if (disposing && this.components != null)
                        {
                                this.components.Dispose();
                        }
                        base.Dispose(disposing);
                }

                private void InitializeComponent()
                {
                        this.okButton = new Button();
                        this.restrictionsTextBox = new System.Windows.Forms.TextBox();
                        base.SuspendLayout();
                        this.okButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
                        this.okButton.DialogResult = DialogResult.OK;
                        this.okButton.Location = new Point(421, 235);
                        this.okButton.Name = "okButton";
                        this.okButton.Size = new Size(75, 23);
                        this.okButton.TabIndex = 0;
                        this.okButton.Text = "~ButtonOK";
                        this.okButton.UseVisualStyleBackColor = true;
                        this.restrictionsTextBox.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                        this.restrictionsTextBox.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
                        this.restrictionsTextBox.Location = new Point(12, 12);
                        this.restrictionsTextBox.Multiline = true;
                        this.restrictionsTextBox.Name = "restrictionsTextBox";
                        this.restrictionsTextBox.ReadOnly = true;
                        this.restrictionsTextBox.ScrollBars = ScrollBars.Vertical;
                        this.restrictionsTextBox.ShortcutsEnabled = false;
                        this.restrictionsTextBox.Size = new Size(484, 217);
                        this.restrictionsTextBox.TabIndex = 1;
                        this.restrictionsTextBox.Text = "~DemoRestrictionsList";
                        base.AcceptButton = this.okButton;
                        base.AutoScaleDimensions = new SizeF(6f, 13f);
                        base.AutoScaleMode = AutoScaleMode.Font;
                        base.ClientSize = new Size(508, 270);
                        base.Controls.Add(this.restrictionsTextBox);
                        base.Controls.Add(this.okButton);
                        base.FormBorderStyle = FormBorderStyle.FixedDialog;
                        base.MaximizeBox = false;
                        base.MinimizeBox = false;
                        base.Name = "DemoRestrictionsForm";
                        base.ShowIcon = false;
                        base.ShowInTaskbar = false;
                        base.StartPosition = FormStartPosition.CenterScreen;
                        this.Text = "FluidSIM 5 Demo";
                        base.ResumeLayout(false);
                        base.PerformLayout();
                }
        }
}
