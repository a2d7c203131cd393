/*
 * Places a _c34_ named Diagram above a bottom-left row holding a label, an editable sensor combo
 * box and a display check box. Any change to the combo box text sets the check box to match. On
 * Load, the Diagram is widened to the panel's width.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using EvviVan;
using System.Diagnostics.CodeAnalysis;
using Accessibility;
using GalriVia;
namespace EvviVan
{
        public class PositionSensorPanel : UserControl
        {
                private IContainer components;

                public _c34_ Diagram;

                public Label label1;

                public ComboBox SensorComboBox;

                public CheckBox DisplayCheckBox;

                public PositionSensorPanel()
                {
                        this.InitializeComponent();
                }

                private void SensorComboBoxSelectedIndexChanged(object sender, EventArgs e)
                {
                }

                /// <summary>
                /// TextChanged fires both for typed text and for list selections. The box therefore
                /// ends up checked exactly when text is present, and clearing the text unchecks it.
                /// The user can still toggle the box by hand until the text changes again.
                /// </summary>
                private void SensorComboBoxTextChanged(object sender, EventArgs e)
                {
                        if (!string.IsNullOrEmpty(this.SensorComboBox.Text))
                        {
                                this.DisplayCheckBox.Checked = true;
                                return;
                        }
                        this.DisplayCheckBox.Checked = false;
                }

                /// <summary>
                /// This runs on the panel's Load event. Diagram keeps the default top-left anchor,
                /// so later resizes of the panel do not change its width again.
                /// </summary>
                private void PanelLoad(object sender, EventArgs e)
                {
                        this.Diagram.Width = base.Width;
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
                        this.label1 = new Label();
                        this.SensorComboBox = new ComboBox();
                        this.Diagram = new _c34_();
                        this.DisplayCheckBox = new CheckBox();
                        base.SuspendLayout();
                        this.label1.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
                        this.label1.AutoSize = true;
                        this.label1.Location = new Point(3, 302);
                        this.label1.Name = "label1";
                        this.label1.Size = new Size(84, 13);
                        this.label1.TabIndex = 1;
                        this.label1.Text = "~PositionSensor";
                        this.SensorComboBox.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
                        this.SensorComboBox.FormattingEnabled = true;
                        this.SensorComboBox.Location = new Point(127, 299);
                        this.SensorComboBox.Name = "SensorComboBox";
                        this.SensorComboBox.Size = new Size(208, 21);
                        this.SensorComboBox.TabIndex = 2;
                        this.SensorComboBox.SelectedIndexChanged += SensorComboBoxSelectedIndexChanged;
                        this.SensorComboBox.TextChanged += SensorComboBoxTextChanged;
                        this.Diagram.Location = new Point(3, 3);
                        this.Diagram.Name = "Diagram";
                        this.Diagram.Size = new Size(520, 290);
                        this.Diagram.TabIndex = 0;
                        this.DisplayCheckBox.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
                        this.DisplayCheckBox.AutoSize = true;
                        this.DisplayCheckBox.Location = new Point(341, 301);
                        this.DisplayCheckBox.Name = "DisplayCheckBox";
                        this.DisplayCheckBox.Size = new Size(81, 17);
                        this.DisplayCheckBox.TabIndex = 3;
                        this.DisplayCheckBox.Text = "~DoDisplay";
                        this.DisplayCheckBox.UseVisualStyleBackColor = true;
                        base.AutoScaleDimensions = new SizeF(6f, 13f);
                        base.AutoScaleMode = AutoScaleMode.Font;
                        base.Controls.Add(this.DisplayCheckBox);
                        base.Controls.Add(this.SensorComboBox);
                        base.Controls.Add(this.label1);
                        base.Controls.Add(this.Diagram);
                        base.Name = "PositionSensorPanel";
                        base.Size = new Size(526, 327);
                        base.Load += PanelLoad;
                        base.ResumeLayout(false);
                        base.PerformLayout();
                }
        }
}
