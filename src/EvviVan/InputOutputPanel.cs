/*
 * Lays out a frame holding two columns of six text boxes, with a checkbox and a module-number
 * drop-down below it. The panel has no logic of its own, so filling and reading values is left to
 * the owning code.
 */
namespace EvviVan
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Input and output assignment panel. The owner reads the public text boxes, checkbox and combo
    /// directly. In each group, TabIndex runs from the top box at 0 down to the bottom box at 5.
    /// </summary>
    public class InputOutputPanel : UserControl
    {
        private IContainer components;
        private GroupBox groupBox1;
        private GroupBox groupBoxOutputs;
        private GroupBox groupBoxInputs;
        /// <summary>
        /// In this group _f184f_ is the bottom box and _f1854_ the top one. Among the inputs _fed4_
        /// is the bottom box and _fec1_ the top one. Declaration order therefore runs opposite to
        /// tab order.
        /// </summary>
        public TextBox _f184f_;
        public TextBox _f1850_;
        public TextBox _f1851_;
        public TextBox _f1852_;
        public TextBox _f1853_;
        public TextBox _f1854_;
        public TextBox _fed4_;
        public TextBox _fed5_;
        public TextBox _fed6_;
        public TextBox _fed7_;
        public TextBox _fed8_;
        public TextBox _fec1_;
        public CheckBox _f1855_;
        /// <summary>
        /// DropDownList limits choice to listed items, initially only "1".
        /// </summary>
        public ComboBox _fd48_;
        private GroupBox groupBoxModuleNumber;

        public InputOutputPanel()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The outputs group is anchored top-right and the inputs group is not, so widening the
        /// frame moves the outputs column away from the inputs.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBoxOutputs = new System.Windows.Forms.GroupBox();
            this._f184f_ = new System.Windows.Forms.TextBox();
            this._f1850_ = new System.Windows.Forms.TextBox();
            this._f1851_ = new System.Windows.Forms.TextBox();
            this._f1852_ = new System.Windows.Forms.TextBox();
            this._f1853_ = new System.Windows.Forms.TextBox();
            this._f1854_ = new System.Windows.Forms.TextBox();
            this.groupBoxInputs = new System.Windows.Forms.GroupBox();
            this._fed4_ = new System.Windows.Forms.TextBox();
            this._fed5_ = new System.Windows.Forms.TextBox();
            this._fed6_ = new System.Windows.Forms.TextBox();
            this._fed7_ = new System.Windows.Forms.TextBox();
            this._fed8_ = new System.Windows.Forms.TextBox();
            this._fec1_ = new System.Windows.Forms.TextBox();
            this._f1855_ = new System.Windows.Forms.CheckBox();
            this._fd48_ = new System.Windows.Forms.ComboBox();
            this.groupBoxModuleNumber = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.groupBoxOutputs.SuspendLayout();
            this.groupBoxInputs.SuspendLayout();
            this.groupBoxModuleNumber.SuspendLayout();
            this.SuspendLayout();
            this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.groupBoxOutputs);
            this.groupBox1.Controls.Add(this.groupBoxInputs);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(504, 216);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBoxOutputs.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.groupBoxOutputs.Controls.Add(this._f184f_);
            this.groupBoxOutputs.Controls.Add(this._f1850_);
            this.groupBoxOutputs.Controls.Add(this._f1851_);
            this.groupBoxOutputs.Controls.Add(this._f1852_);
            this.groupBoxOutputs.Controls.Add(this._f1853_);
            this.groupBoxOutputs.Controls.Add(this._f1854_);
            this.groupBoxOutputs.Location = new System.Drawing.Point(276, 19);
            this.groupBoxOutputs.Name = "_f9f4_";
            this.groupBoxOutputs.Size = new System.Drawing.Size(214, 185);
            this.groupBoxOutputs.TabIndex = 1;
            this.groupBoxOutputs.TabStop = false;
            this.groupBoxOutputs.Text = "~Outputs";
            this._f184f_.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._f184f_.Location = new System.Drawing.Point(38, 149);
            this._f184f_.Name = "_f184f_";
            this._f184f_.Size = new System.Drawing.Size(138, 20);
            this._f184f_.TabIndex = 5;
            this._f1850_.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._f1850_.Location = new System.Drawing.Point(38, 123);
            this._f1850_.Name = "_f1850_";
            this._f1850_.Size = new System.Drawing.Size(138, 20);
            this._f1850_.TabIndex = 4;
            this._f1851_.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._f1851_.Location = new System.Drawing.Point(38, 97);
            this._f1851_.Name = "_f1851_";
            this._f1851_.Size = new System.Drawing.Size(138, 20);
            this._f1851_.TabIndex = 3;
            this._f1852_.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._f1852_.Location = new System.Drawing.Point(38, 71);
            this._f1852_.Name = "_f1852_";
            this._f1852_.Size = new System.Drawing.Size(138, 20);
            this._f1852_.TabIndex = 2;
            this._f1853_.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._f1853_.Location = new System.Drawing.Point(38, 45);
            this._f1853_.Name = "_f1853_";
            this._f1853_.Size = new System.Drawing.Size(138, 20);
            this._f1853_.TabIndex = 1;
            this._f1854_.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._f1854_.Location = new System.Drawing.Point(38, 19);
            this._f1854_.Name = "_f1854_";
            this._f1854_.Size = new System.Drawing.Size(138, 20);
            this._f1854_.TabIndex = 0;
            this.groupBoxInputs.Controls.Add(this._fed4_);
            this.groupBoxInputs.Controls.Add(this._fed5_);
            this.groupBoxInputs.Controls.Add(this._fed6_);
            this.groupBoxInputs.Controls.Add(this._fed7_);
            this.groupBoxInputs.Controls.Add(this._fed8_);
            this.groupBoxInputs.Controls.Add(this._fec1_);
            this.groupBoxInputs.Location = new System.Drawing.Point(14, 19);
            this.groupBoxInputs.Name = "_f6ae_";
            this.groupBoxInputs.Size = new System.Drawing.Size(214, 185);
            this.groupBoxInputs.TabIndex = 0;
            this.groupBoxInputs.TabStop = false;
            this.groupBoxInputs.Text = "~Inputs";
            this._fed4_.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._fed4_.Location = new System.Drawing.Point(38, 149);
            this._fed4_.Name = "_fed4_";
            this._fed4_.Size = new System.Drawing.Size(138, 20);
            this._fed4_.TabIndex = 5;
            this._fed5_.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._fed5_.Location = new System.Drawing.Point(38, 123);
            this._fed5_.Name = "_fed5_";
            this._fed5_.Size = new System.Drawing.Size(138, 20);
            this._fed5_.TabIndex = 4;
            this._fed6_.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._fed6_.Location = new System.Drawing.Point(38, 97);
            this._fed6_.Name = "_fed6_";
            this._fed6_.Size = new System.Drawing.Size(138, 20);
            this._fed6_.TabIndex = 3;
            this._fed7_.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._fed7_.Location = new System.Drawing.Point(38, 71);
            this._fed7_.Name = "_fed7_";
            this._fed7_.Size = new System.Drawing.Size(138, 20);
            this._fed7_.TabIndex = 2;
            this._fed8_.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._fed8_.Location = new System.Drawing.Point(38, 45);
            this._fed8_.Name = "_fed8_";
            this._fed8_.Size = new System.Drawing.Size(138, 20);
            this._fed8_.TabIndex = 1;
            this._fec1_.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._fec1_.Location = new System.Drawing.Point(38, 19);
            this._fec1_.Name = "_fec1_";
            this._fec1_.Size = new System.Drawing.Size(138, 20);
            this._fec1_.TabIndex = 0;
            this._f1855_.AutoSize = true;
            this._f1855_.Location = new System.Drawing.Point(260, 246);
            this._f1855_.Name = "_f1855_";
            this._f1855_.Size = new System.Drawing.Size(208, 17);
            this._f1855_.TabIndex = 3;
            this._f1855_.Text = "~OptionPriorityForConnectedHardware";
            this._f1855_.UseVisualStyleBackColor = true;
            this._fd48_.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._fd48_.FormattingEnabled = true;
            this._fd48_.Items.AddRange(new object[] {
            "1"});
            this._fd48_.Location = new System.Drawing.Point(14, 19);
            this._fd48_.Name = "_fd48_";
            this._fd48_.Size = new System.Drawing.Size(55, 21);
            this._fd48_.TabIndex = 2;
            this.groupBoxModuleNumber.Controls.Add(this._fd48_);
            this.groupBoxModuleNumber.Location = new System.Drawing.Point(3, 225);
            this.groupBoxModuleNumber.Name = "_f9f0_";
            this.groupBoxModuleNumber.Size = new System.Drawing.Size(228, 51);
            this.groupBoxModuleNumber.TabIndex = 4;
            this.groupBoxModuleNumber.TabStop = false;
            this.groupBoxModuleNumber.Text = "~EasyPortModuleNumber";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxModuleNumber);
            this.Controls.Add(this._f1855_);
            this.Controls.Add(this.groupBox1);
            this.Name = "InputOutputPanel";
            this.Size = new System.Drawing.Size(510, 301);
            this.groupBox1.ResumeLayout(false);
            this.groupBoxOutputs.ResumeLayout(false);
            this.groupBoxOutputs.PerformLayout();
            this.groupBoxInputs.ResumeLayout(false);
            this.groupBoxInputs.PerformLayout();
            this.groupBoxModuleNumber.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
