/*
 * A preview panel that hosts a section picture box above two read-only parameter sliders, two
 * read-only text boxes and a loop check box. The controls are public so that the hosting code can
 * fill in parameters and images.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GalriVia;
using ParamSliderCtrl;

namespace EvviVan
{
  public class PicturePreview : UserControl
  {
    private System.ComponentModel.IContainer components;
    public ImagePreview.SectionPictureBox pictureBox1;
    public System.Windows.Forms.TextBox textBoxVoltage;
    public System.Windows.Forms.TextBox textBoxTime;
    public ParameterSlider sliderVoltage;
    public ParameterSlider sliderTime;
    public System.Windows.Forms.CheckBox checkBoxOptionLoop;

    public PicturePreview()
    {
      InitializeComponent();
    }

    private void CheckBoxOptionLoop_CheckedChanged(object sender, EventArgs e)
    {
      // Toggling the loop option only tells the picture box to recompute its image sections.
      pictureBox1.UpdateImageSections();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    private void InitializeComponent()
    {
      this.textBoxVoltage = new System.Windows.Forms.TextBox();
      this.textBoxTime = new System.Windows.Forms.TextBox();
      this.checkBoxOptionLoop = new System.Windows.Forms.CheckBox();
      this.sliderVoltage = new ParameterSlider();
      this.sliderTime = new ParameterSlider();
      this.pictureBox1 = new ImagePreview.SectionPictureBox();
      this.SuspendLayout();
      // 
      // textBoxVoltage
      // 
      this.textBoxVoltage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxVoltage.Location = new System.Drawing.Point(431, 337);
      this.textBoxVoltage.Name = "textBoxVoltage";
      this.textBoxVoltage.ReadOnly = true;
      this.textBoxVoltage.Size = new System.Drawing.Size(78, 20);
      this.textBoxVoltage.TabIndex = 7;
      // 
      // textBoxTime
      // 
      this.textBoxTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxTime.Location = new System.Drawing.Point(431, 312);
      this.textBoxTime.Name = "textBoxTime";
      this.textBoxTime.ReadOnly = true;
      this.textBoxTime.Size = new System.Drawing.Size(78, 20);
      this.textBoxTime.TabIndex = 5;
      // 
      // checkBoxOptionLoop
      // 
      this.checkBoxOptionLoop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.checkBoxOptionLoop.AutoSize = true;
      this.checkBoxOptionLoop.Location = new System.Drawing.Point(25, 287);
      this.checkBoxOptionLoop.Name = "checkBoxOptionLoop";
      this.checkBoxOptionLoop.Size = new System.Drawing.Size(88, 17);
      this.checkBoxOptionLoop.TabIndex = 3;
      this.checkBoxOptionLoop.Text = "~OptionLoop";
      this.checkBoxOptionLoop.UseVisualStyleBackColor = true;
      this.checkBoxOptionLoop.CheckedChanged += new System.EventHandler(this.CheckBoxOptionLoop_CheckedChanged);
      // 
      // sliderVoltage
      // 
      this.sliderVoltage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.sliderVoltage.Label = "~PhysicalVoltage";
      this.sliderVoltage.Location = new System.Drawing.Point(25, 337);
      this.sliderVoltage.Margin = new System.Windows.Forms.Padding(0);
      this.sliderVoltage.Name = "sliderVoltage";
      this.sliderVoltage.Parameter = null;
      this.sliderVoltage.Size = new System.Drawing.Size(399, 21);
      this.sliderVoltage.TabIndex = 6;
      this.sliderVoltage.UseExternalValueBox = true;
      this.sliderVoltage.ReadOnlyMode = true;
      // 
      // sliderTime
      // 
      this.sliderTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.sliderTime.Label = "~PhysicalTime";
      this.sliderTime.Location = new System.Drawing.Point(25, 312);
      this.sliderTime.Margin = new System.Windows.Forms.Padding(0);
      this.sliderTime.Name = "sliderTime";
      this.sliderTime.Parameter = null;
      this.sliderTime.Size = new System.Drawing.Size(399, 21);
      this.sliderTime.TabIndex = 4;
      this.sliderTime.UseExternalValueBox = true;
      this.sliderTime.ReadOnlyMode = true;
      // 
      // pictureBox1
      // 
      this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.pictureBox1.BackColor = System.Drawing.SystemColors.Control;
      this.pictureBox1.Location = new System.Drawing.Point(3, 8);
      this.pictureBox1.TransparencyMax = ((uint)(10u));
      this.pictureBox1.TransparencyMin = ((uint)(10u));
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(515, 268);
      this.pictureBox1.TabIndex = 0;
      this.pictureBox1.ShowImportedGrid = false;
      this.pictureBox1.ImportedGrid = 6;
      this.pictureBox1.OffsetY = 0D;
      this.pictureBox1.OffsetX = 0D;
      this.pictureBox1.ShowCalculatedGrid = true;
      this.pictureBox1.CalculatedGrid = 0;
      this.pictureBox1.ScaleY = 0D;
      this.pictureBox1.ScaleX = 0D;
      this.pictureBox1.AutoZoom = false;
      // 
      // PicturePreview
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.checkBoxOptionLoop);
      this.Controls.Add(this.textBoxVoltage);
      this.Controls.Add(this.textBoxTime);
      this.Controls.Add(this.sliderVoltage);
      this.Controls.Add(this.sliderTime);
      this.Controls.Add(this.pictureBox1);
      this.Name = "PicturePreview";
      this.Size = new System.Drawing.Size(521, 361);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
