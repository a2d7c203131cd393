/*
 * Dialog that asks for a license server name or address, or lets the user choose automatic server
 * search, and offers OK, Cancel and Help. The caller passes the window title. The public
 * TextBoxServer holds the entered text and is empty while automatic search is checked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace EvviVan
{
  /// <summary>
  /// Summary description for WibuServerErrorMsgBox.
  /// </summary>
  public class WibuServerErrorMsgBox : System.Windows.Forms.Form
  {
    private  string textField_previous;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.GroupBox groupBox1;
    public System.Windows.Forms.Button ButtonHelp;
    public System.Windows.Forms.Button ButtonCancel;
    public System.Windows.Forms.Button ButtonOK;
    private System.Windows.Forms.Label labelText;
    public System.Windows.Forms.TextBox TextBoxServer;
    private System.Windows.Forms.CheckBox checkBoxAutomatic;
    private System.Windows.Forms.PictureBox pictureBox1;

    public WibuServerErrorMsgBox(string title)
    {
      InitializeComponent();
      GalriVia.SharedResources.TranslateControls((Form)this);
      // The replacement help handler sends help requests to the same help call that a button click
      // uses.
      GalriVia.SharedResources.ReplaceHelpButton(this, ButtonHelp, new CancelEventHandler( ButtonHelp_HelpRequested));
      Text = title;
    }

    void WibuServerErrorMsgBox_Load(object sender, EventArgs e)
    {
      // Splitting on CR and LF as separate characters turns the designer's two lines into three
      // pieces, the middle one empty. Each piece is passed to TransProg and followed by a newline.
      string[] lines = labelText.Text.Split(Environment.NewLine.ToCharArray());
      string text = "";
      foreach (string line in lines) text += GalriVia.SharedResources.TransProg(line) + Environment.NewLine;
      labelText.Text = text;
    }

    void checkBoxAutomatic_CheckedChanged(object sender, EventArgs e)
    {
      if(checkBoxAutomatic.Checked)
      {
        // The typed text is saved before the box is cleared, so unchecking the option restores it.
        textField_previous = TextBoxServer.Text;
        TextBoxServer.Text = string.Empty;
        TextBoxServer.Enabled = false;
      }
      else
      {
        TextBoxServer.Enabled = true;
        TextBoxServer.Text = textField_previous;
      }
    }

    private void buttonHelp_Click(object sender, EventArgs e)
    {
      GalriVia.SharedResources.OpenHelp((Control)this,"");
      return;
    }

    private void ButtonHelp_HelpRequested(object sender, CancelEventArgs e)
    {
      // Cancelling the request and calling the click handler makes both routes open help with the
      // same arguments.
      e.Cancel = true;
      buttonHelp_Click(sender, new EventArgs());
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WibuServerErrorMsgBox));
      this.TextBoxServer = new System.Windows.Forms.TextBox();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.checkBoxAutomatic = new System.Windows.Forms.CheckBox();
      this.ButtonHelp = new System.Windows.Forms.Button();
      this.ButtonCancel = new System.Windows.Forms.Button();
      this.ButtonOK = new System.Windows.Forms.Button();
      this.labelText = new System.Windows.Forms.Label();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.groupBox1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.SuspendLayout();
      // 
      // TextBoxServer
      // 
      this.TextBoxServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.TextBoxServer.Location = new System.Drawing.Point(6, 26);
      this.TextBoxServer.Name = "TextBoxServer";
      this.TextBoxServer.Size = new System.Drawing.Size(412, 20);
      this.TextBoxServer.TabIndex = 0;
      // 
      // groupBox1
      // 
      this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBox1.Controls.Add(this.checkBoxAutomatic);
      this.groupBox1.Controls.Add(this.TextBoxServer);
      this.groupBox1.Location = new System.Drawing.Point(12, 101);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(424, 77);
      this.groupBox1.TabIndex = 1;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "~LabelLicenseServerOrIPAddress";
      // 
      // checkBoxAutomatic
      // 
      this.checkBoxAutomatic.AutoSize = true;
      this.checkBoxAutomatic.Location = new System.Drawing.Point(6, 52);
      this.checkBoxAutomatic.Name = "checkBoxAutomatic";
      this.checkBoxAutomatic.Size = new System.Drawing.Size(233, 17);
      this.checkBoxAutomatic.TabIndex = 1;
      this.checkBoxAutomatic.Text = "~OptionSearchLicenseServersAutomatically";
      this.checkBoxAutomatic.UseVisualStyleBackColor = true;
      this.checkBoxAutomatic.CheckedChanged += new System.EventHandler(this.checkBoxAutomatic_CheckedChanged);
      // 
      // ButtonHelp
      // 
      this.ButtonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.ButtonHelp.Location = new System.Drawing.Point(361, 203);
      this.ButtonHelp.Name = "ButtonHelp";
      this.ButtonHelp.Size = new System.Drawing.Size(75, 23);
      this.ButtonHelp.TabIndex = 4;
      this.ButtonHelp.Text = "~ButtonHelp";
      this.ButtonHelp.UseVisualStyleBackColor = true;
      this.ButtonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
      // 
      // ButtonCancel
      // 
      this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.ButtonCancel.Location = new System.Drawing.Point(280, 203);
      this.ButtonCancel.Name = "ButtonCancel";
      this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
      this.ButtonCancel.TabIndex = 3;
      this.ButtonCancel.Text = "~ButtonCancel";
      this.ButtonCancel.UseVisualStyleBackColor = true;
      // 
      // ButtonOK
      // 
      this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.ButtonOK.Location = new System.Drawing.Point(199, 203);
      this.ButtonOK.Name = "ButtonOK";
      this.ButtonOK.Size = new System.Drawing.Size(75, 23);
      this.ButtonOK.TabIndex = 2;
      this.ButtonOK.Text = "~ButtonOK";
      this.ButtonOK.UseVisualStyleBackColor = true;
      // 
      // labelText
      // 
      this.labelText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.labelText.Location = new System.Drawing.Point(113, 9);
      this.labelText.Name = "labelText";
      this.labelText.Size = new System.Drawing.Size(323, 89);
      this.labelText.TabIndex = 0;
      this.labelText.Text = "~MessageNoLicenseConnectorWarning\r\n~MessageEnterLicenseServer";
      // 
      // pictureBox1
      // 
      this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
      this.pictureBox1.InitialImage = null;
      this.pictureBox1.Location = new System.Drawing.Point(12, 12);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(95, 83);
      this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      this.pictureBox1.TabIndex = 6;
      this.pictureBox1.TabStop = false;
      // 
      // WibuServerErrorMsgBox
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(448, 238);
      this.Controls.Add(this.pictureBox1);
      this.Controls.Add(this.labelText);
      this.Controls.Add(this.ButtonHelp);
      this.Controls.Add(this.ButtonCancel);
      this.Controls.Add(this.ButtonOK);
      this.Controls.Add(this.groupBox1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "WibuServerErrorMsgBox";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "WibuServer";
      this.TopMost = true;
      this.Load += new System.EventHandler(this.WibuServerErrorMsgBox_Load);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
