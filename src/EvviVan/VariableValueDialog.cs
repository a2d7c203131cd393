/*
 * Collects a variable name and a value in a fixed-size dialog. OK and Cancel close it through the
 * DialogResult values set on them. The help button goes to the shared resources helper along with
 * a handler that cancels the help request.
 */
using System.Windows.Forms;

namespace EvviVan
{
/// <summary>
/// Dialog for entering a value for a variable. Callers read the public _f1d7b_ and _f1d7a_ controls
/// directly after it closes.
/// </summary>
public class VariableValueDialog : System.Windows.Forms.Form
{
    public VariableValueDialog()
    {
        InitializeComponent();

        // Both calls run after InitializeComponent because they are handed the controls it has
        // just created.
        GalriVia.SharedResources.TranslateControls(this);
        GalriVia.SharedResources.ReplaceHelpButton(this, _f29_, this.HelpButtonClickedHandler);
    }

    void HelpButtonClickedHandler(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // The caption help click is swallowed and no help opens.
        e.Cancel = true;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Label label1;
    public System.Windows.Forms.Button _f29_;
    public System.Windows.Forms.Button ButtonCancel;
    /// <summary>
    /// No Click handler is needed, since a button with DialogResult set closes a modal form with
    /// that result.
    /// </summary>
    public System.Windows.Forms.Button ButtonOK;
    private System.Windows.Forms.Label label2;
    public System.Windows.Forms.TextBox _f1d7a_;
    /// <summary>
    /// The default DropDown style lets a variable name be typed as well as picked.
    /// </summary>
    public System.Windows.Forms.ComboBox _f1d7b_;

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
            this.label1 = new System.Windows.Forms.Label();
            this._f1d7a_ = new System.Windows.Forms.TextBox();
            this._f29_ = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this._f1d7b_ = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(35, 58);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Value";
            // 
            // _f1d7a_
            // 
            this._f1d7a_.Location = new System.Drawing.Point(75, 55);
            this._f1d7a_.Name = "_f1d7a_";
            this._f1d7a_.Size = new System.Drawing.Size(165, 20);
            this._f1d7a_.TabIndex = 3;
            // 
            // _f29_
            // 
            this._f29_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._f29_.Location = new System.Drawing.Point(205, 99);
            this._f29_.Name = "_f29_";
            this._f29_.Size = new System.Drawing.Size(75, 23);
            this._f29_.TabIndex = 6;
            this._f29_.Text = "~ButtonHelp";
            this._f29_.UseVisualStyleBackColor = true;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(124, 99);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 5;
            this.ButtonCancel.Text = "~ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOK.Location = new System.Drawing.Point(43, 99);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.TabIndex = 4;
            this.ButtonOK.Text = "~ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Variable";
            // 
            // _f1d7b_
            // 
            this._f1d7b_.FormattingEnabled = true;
            this._f1d7b_.Location = new System.Drawing.Point(75, 29);
            this._f1d7b_.Name = "_f1d7b_";
            this._f1d7b_.Size = new System.Drawing.Size(165, 21);
            this._f1d7b_.TabIndex = 1;
            // 
            // VariableValueDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 134);
            this.Controls.Add(this._f1d7b_);
            this.Controls.Add(this.label2);
            this.Controls.Add(this._f29_);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this._f1d7a_);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VariableValueDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Set Variable Value";
            this.ResumeLayout(false);
            this.PerformLayout();

    }
    #endregion
}
}
