using System;
using System.Windows.Forms;
using System.Drawing;
using SymbolEvaluationControls;

namespace FluidSIMUserControls
{
    partial class SwitchConfiguratorControl : UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblInitialPos = new System.Windows.Forms.Label();
            this.cmbInitialSwitchPos = new System.Windows.Forms.ComboBox();
            this.lblSwitchPosCount = new System.Windows.Forms.Label();
            this.pnlInputRow = new System.Windows.Forms.Panel();
            this.pnlInputRow2 = new System.Windows.Forms.Panel();
            this.pnlInputRow3 = new System.Windows.Forms.Panel();
            this.flpRow1 = new System.Windows.Forms.FlowLayoutPanel();
            this.rbtnSwitchPos1 = new System.Windows.Forms.CheckBox();
            this.rbtnSwitchPos2 = new System.Windows.Forms.CheckBox();
            this.rbtnSwitchPos3 = new System.Windows.Forms.CheckBox();
            this.rbtnSwitchPos4 = new System.Windows.Forms.CheckBox();
            this.rbtnSwitchPos5 = new System.Windows.Forms.CheckBox();
            this.rbtnSwitchPos6 = new System.Windows.Forms.CheckBox();
            this.flpRow2 = new System.Windows.Forms.FlowLayoutPanel();
            this.rbtnSwitchPos7 = new System.Windows.Forms.CheckBox();
            this.rbtnSwitchPos8 = new System.Windows.Forms.CheckBox();
            this.rbtnSwitchPos9 = new System.Windows.Forms.CheckBox();
            this.rbtnSwitchPos10 = new System.Windows.Forms.CheckBox();
            this.rbtnSwitchPos11 = new System.Windows.Forms.CheckBox();
            this.rbtnSwitchPos12 = new System.Windows.Forms.CheckBox();
            this.flpRow3 = new System.Windows.Forms.FlowLayoutPanel();
            this.rbtnSwitchPos13 = new System.Windows.Forms.CheckBox();
            this.rbtnSwitchPos14 = new System.Windows.Forms.CheckBox();
            this.rbtnSwitchPos15 = new System.Windows.Forms.CheckBox();
            this.rbtnSwitchPos16 = new System.Windows.Forms.CheckBox();
            this.rbtnSwitchPos17 = new System.Windows.Forms.CheckBox();
            this.rbtnSwitchPos18 = new System.Windows.Forms.CheckBox();
            this.chbUseSecondInput = new System.Windows.Forms.CheckBox();
            this.chbUseThirdInput = new System.Windows.Forms.CheckBox();
            this.pnlNotch = new System.Windows.Forms.Panel();
            this.pnlSwitchPos = new System.Windows.Forms.Panel();
            this.lblSwitchActuation = new System.Windows.Forms.Label();
            this.lblShowSwitchPos = new System.Windows.Forms.Label();
            this.lblShowDetent = new System.Windows.Forms.Label();
            this.chbShowDetent = new System.Windows.Forms.CheckBox();
            this.chbShowSwitchPos = new System.Windows.Forms.CheckBox();
            this.tblMainTablePanel = new System.Windows.Forms.TableLayoutPanel();
            this.lblUseSecondInput = new System.Windows.Forms.Label();
            this.lblUseThirdInput = new System.Windows.Forms.Label();
            this.cmbSwitchActuation = new SymbolEvaluationControls.ImageComboBox();
            this.chbSwitchPosNumberingStartWithZero = new System.Windows.Forms.CheckBox();
            this.lblSwitchPosNumberingStartsWithZero = new System.Windows.Forms.Label();
            this.cmbSwitchPosCount = new System.Windows.Forms.ComboBox();
            this.flpRow1.SuspendLayout();
            this.flpRow2.SuspendLayout();
            this.flpRow3.SuspendLayout();
            this.tblMainTablePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblInitialPos
            // 
            this.lblInitialPos.Anchor = ((AnchorStyles)((AnchorStyles.Left)));
            this.lblInitialPos.AutoSize = true;
            tblMainTablePanel.SetColumnSpan(this.lblInitialPos, 2);
            this.lblInitialPos.Location = new System.Drawing.Point(3, 27);
            this.lblInitialPos.MaximumSize = new System.Drawing.Size(140, 0);
            this.lblInitialPos.Name = "lblInitialPos";
            this.lblInitialPos.Size = new System.Drawing.Size(140, 26);
            this.lblInitialPos.TabIndex = 9;
            this.lblInitialPos.Text = "~SwitchConfiguratorInitialPos";
            // 
            // cmbInitialSwitchPos
            // 
            this.cmbInitialSwitchPos.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            tblMainTablePanel.SetColumnSpan(this.cmbInitialSwitchPos, 2);
            this.cmbInitialSwitchPos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInitialSwitchPos.FormattingEnabled = true;
            this.cmbInitialSwitchPos.Location = new System.Drawing.Point(189, 30);
            this.cmbInitialSwitchPos.Name = "cmbInitialSwitchPos";
            this.cmbInitialSwitchPos.Size = new System.Drawing.Size(160, 21);
            this.cmbInitialSwitchPos.TabIndex = 11;
            this.cmbInitialSwitchPos.SelectedIndexChanged += new System.EventHandler(this.cmbInitialSwitchPos_SelectedIndexChanged);
            // 
            // lblSwitchPosCount
            // 
            this.lblSwitchPosCount.Anchor = ((AnchorStyles)((AnchorStyles.Left)));
            this.lblSwitchPosCount.AutoSize = true;
            tblMainTablePanel.SetColumnSpan(this.lblSwitchPosCount, 2);
            this.lblSwitchPosCount.Location = new System.Drawing.Point(3, 0);
            this.lblSwitchPosCount.MaximumSize = new System.Drawing.Size(140, 0);
            this.lblSwitchPosCount.Name = "lblSwitchPosCount";
            this.lblSwitchPosCount.Size = new System.Drawing.Size(135, 26);
            this.lblSwitchPosCount.TabIndex = 10;
            this.lblSwitchPosCount.Text = "~SwitchConfiguratorSwitchPosCount";
            // 
            // pnlInputRow
            // 
            this.pnlInputRow.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.pnlInputRow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlInputRow.Location = new System.Drawing.Point(3, 254);
            this.pnlInputRow.Name = "pnlInputRow";
            this.pnlInputRow.Size = new System.Drawing.Size(160, 60);
            this.pnlInputRow.TabIndex = 13;
            this.pnlInputRow.Tag = "0";
            this.pnlInputRow.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlInputRows_Paint);
            // 
            // pnlInputRow2
            // 
            this.pnlInputRow2.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.pnlInputRow2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tblMainTablePanel.SetColumnSpan(this.pnlInputRow2, 2);
            this.pnlInputRow2.Enabled = false;
            this.pnlInputRow2.Location = new System.Drawing.Point(189, 254);
            this.pnlInputRow2.Name = "pnlInputRow2";
            this.pnlInputRow2.Size = new System.Drawing.Size(160, 60);
            this.pnlInputRow2.TabIndex = 14;
            this.pnlInputRow2.Tag = "1";
            this.pnlInputRow2.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlInputRows_Paint);
            // 
            // pnlInputRow3
            // 
            this.pnlInputRow3.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.pnlInputRow3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tblMainTablePanel.SetColumnSpan(this.pnlInputRow3, 2);
            this.pnlInputRow3.Enabled = false;
            this.pnlInputRow3.Location = new System.Drawing.Point(375, 254);
            this.pnlInputRow3.Name = "pnlInputRow3";
            this.pnlInputRow3.Size = new System.Drawing.Size(160, 60);
            this.pnlInputRow3.TabIndex = 14;
            this.pnlInputRow3.Tag = "2";
            this.pnlInputRow3.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlInputRows_Paint);
            // 
            // flpRow1
            // 
            this.flpRow1.Anchor = ((AnchorStyles)((AnchorStyles.Top)));
            this.flpRow1.Controls.Add(this.rbtnSwitchPos1);
            this.flpRow1.Controls.Add(this.rbtnSwitchPos2);
            this.flpRow1.Controls.Add(this.rbtnSwitchPos3);
            this.flpRow1.Controls.Add(this.rbtnSwitchPos4);
            this.flpRow1.Controls.Add(this.rbtnSwitchPos5);
            this.flpRow1.Controls.Add(this.rbtnSwitchPos6);
            this.flpRow1.Location = new System.Drawing.Point(18, 320);
            this.flpRow1.Name = "flpRow1";
            this.flpRow1.Size = new System.Drawing.Size(129, 23);
            this.flpRow1.TabIndex = 17;
            this.flpRow1.Tag = "0";
            // 
            // rbtnSwitchPos1
            // 
            this.rbtnSwitchPos1.AutoSize = true;
            this.rbtnSwitchPos1.Location = new System.Drawing.Point(3, 3);
            this.rbtnSwitchPos1.Name = "rbtnSwitchPos1";
            this.rbtnSwitchPos1.Size = new System.Drawing.Size(15, 14);
            this.rbtnSwitchPos1.TabIndex = 19;
            this.rbtnSwitchPos1.Tag = "0";
            this.rbtnSwitchPos1.UseVisualStyleBackColor = true;
            this.rbtnSwitchPos1.CheckedChanged += new System.EventHandler(this.rbtnSwitchPos_CheckedChanged);
            // 
            // rbtnSwitchPos2
            // 
            this.rbtnSwitchPos2.AutoSize = true;
            this.rbtnSwitchPos2.Location = new System.Drawing.Point(24, 3);
            this.rbtnSwitchPos2.Name = "rbtnSwitchPos2";
            this.rbtnSwitchPos2.Size = new System.Drawing.Size(15, 14);
            this.rbtnSwitchPos2.TabIndex = 20;
            this.rbtnSwitchPos2.Tag = "1";
            this.rbtnSwitchPos2.UseVisualStyleBackColor = true;
            this.rbtnSwitchPos2.CheckedChanged += new System.EventHandler(this.rbtnSwitchPos_CheckedChanged);
            // 
            // rbtnSwitchPos3
            // 
            this.rbtnSwitchPos3.AutoSize = true;
            this.rbtnSwitchPos3.Location = new System.Drawing.Point(45, 3);
            this.rbtnSwitchPos3.Name = "rbtnSwitchPos3";
            this.rbtnSwitchPos3.Size = new System.Drawing.Size(15, 14);
            this.rbtnSwitchPos3.TabIndex = 21;
            this.rbtnSwitchPos3.Tag = "2";
            this.rbtnSwitchPos3.UseVisualStyleBackColor = true;
            this.rbtnSwitchPos3.CheckedChanged += new System.EventHandler(this.rbtnSwitchPos_CheckedChanged);
            // 
            // rbtnSwitchPos4
            // 
            this.rbtnSwitchPos4.AutoSize = true;
            this.rbtnSwitchPos4.Location = new System.Drawing.Point(66, 3);
            this.rbtnSwitchPos4.Name = "rbtnSwitchPos4";
            this.rbtnSwitchPos4.Size = new System.Drawing.Size(15, 14);
            this.rbtnSwitchPos4.TabIndex = 22;
            this.rbtnSwitchPos4.Tag = "3";
            this.rbtnSwitchPos4.UseVisualStyleBackColor = true;
            this.rbtnSwitchPos4.CheckedChanged += new System.EventHandler(this.rbtnSwitchPos_CheckedChanged);
            // 
            // rbtnSwitchPos5
            // 
            this.rbtnSwitchPos5.AutoSize = true;
            this.rbtnSwitchPos5.Location = new System.Drawing.Point(87, 3);
            this.rbtnSwitchPos5.Name = "rbtnSwitchPos5";
            this.rbtnSwitchPos5.Size = new System.Drawing.Size(15, 14);
            this.rbtnSwitchPos5.TabIndex = 23;
            this.rbtnSwitchPos5.Tag = "4";
            this.rbtnSwitchPos5.UseVisualStyleBackColor = true;
            this.rbtnSwitchPos5.CheckedChanged += new System.EventHandler(this.rbtnSwitchPos_CheckedChanged);
            // 
            // rbtnSwitchPos6
            // 
            this.rbtnSwitchPos6.AutoSize = true;
            this.rbtnSwitchPos6.Location = new System.Drawing.Point(108, 3);
            this.rbtnSwitchPos6.Name = "rbtnSwitchPos6";
            this.rbtnSwitchPos6.Size = new System.Drawing.Size(15, 14);
            this.rbtnSwitchPos6.TabIndex = 24;
            this.rbtnSwitchPos6.Tag = "5";
            this.rbtnSwitchPos6.UseVisualStyleBackColor = true;
            this.rbtnSwitchPos6.CheckedChanged += new System.EventHandler(this.rbtnSwitchPos_CheckedChanged);
            // 
            // flpRow2
            // 
            this.flpRow2.Anchor = ((AnchorStyles)((AnchorStyles.Top)));
            tblMainTablePanel.SetColumnSpan(this.flpRow2, 2);
            this.flpRow2.Controls.Add(this.rbtnSwitchPos7);
            this.flpRow2.Controls.Add(this.rbtnSwitchPos8);
            this.flpRow2.Controls.Add(this.rbtnSwitchPos9);
            this.flpRow2.Controls.Add(this.rbtnSwitchPos10);
            this.flpRow2.Controls.Add(this.rbtnSwitchPos11);
            this.flpRow2.Controls.Add(this.rbtnSwitchPos12);
            this.flpRow2.Location = new System.Drawing.Point(204, 320);
            this.flpRow2.Name = "flpRow2";
            this.flpRow2.Size = new System.Drawing.Size(129, 23);
            this.flpRow2.TabIndex = 18;
            this.flpRow2.Tag = "1";
            // 
            // rbtnSwitchPos7
            // 
            this.rbtnSwitchPos7.AutoSize = true;
            this.rbtnSwitchPos7.Location = new System.Drawing.Point(3, 3);
            this.rbtnSwitchPos7.Name = "rbtnSwitchPos7";
            this.rbtnSwitchPos7.Size = new System.Drawing.Size(15, 14);
            this.rbtnSwitchPos7.TabIndex = 25;
            this.rbtnSwitchPos7.Tag = "0";
            this.rbtnSwitchPos7.UseVisualStyleBackColor = true;
            this.rbtnSwitchPos7.CheckedChanged += new System.EventHandler(this.rbtnSwitchPos_CheckedChanged);
            // 
            // rbtnSwitchPos8
            // 
            this.rbtnSwitchPos8.AutoSize = true;
            this.rbtnSwitchPos8.Location = new System.Drawing.Point(24, 3);
            this.rbtnSwitchPos8.Name = "rbtnSwitchPos8";
            this.rbtnSwitchPos8.Size = new System.Drawing.Size(15, 14);
            this.rbtnSwitchPos8.TabIndex = 26;
            this.rbtnSwitchPos8.Tag = "1";
            this.rbtnSwitchPos8.UseVisualStyleBackColor = true;
            this.rbtnSwitchPos8.CheckedChanged += new System.EventHandler(this.rbtnSwitchPos_CheckedChanged);
            // 
            // rbtnSwitchPos9
            // 
            this.rbtnSwitchPos9.AutoSize = true;
            this.rbtnSwitchPos9.Location = new System.Drawing.Point(45, 3);
            this.rbtnSwitchPos9.Name = "rbtnSwitchPos9";
            this.rbtnSwitchPos9.Size = new System.Drawing.Size(15, 14);
            this.rbtnSwitchPos9.TabIndex = 27;
            this.rbtnSwitchPos9.Tag = "2";
            this.rbtnSwitchPos9.UseVisualStyleBackColor = true;
            this.rbtnSwitchPos9.CheckedChanged += new System.EventHandler(this.rbtnSwitchPos_CheckedChanged);
            // 
            // rbtnSwitchPos10
            // 
            this.rbtnSwitchPos10.AutoSize = true;
            this.rbtnSwitchPos10.Location = new System.Drawing.Point(66, 3);
            this.rbtnSwitchPos10.Name = "rbtnSwitchPos10";
            this.rbtnSwitchPos10.Size = new System.Drawing.Size(15, 14);
            this.rbtnSwitchPos10.TabIndex = 28;
            this.rbtnSwitchPos10.Tag = "3";
            this.rbtnSwitchPos10.UseVisualStyleBackColor = true;
            this.rbtnSwitchPos10.CheckedChanged += new System.EventHandler(this.rbtnSwitchPos_CheckedChanged);
            // 
            // rbtnSwitchPos11
            // 
            this.rbtnSwitchPos11.AutoSize = true;
            this.rbtnSwitchPos11.Location = new System.Drawing.Point(87, 3);
            this.rbtnSwitchPos11.Name = "rbtnSwitchPos11";
            this.rbtnSwitchPos11.Size = new System.Drawing.Size(15, 14);
            this.rbtnSwitchPos11.TabIndex = 29;
            this.rbtnSwitchPos11.Tag = "4";
            this.rbtnSwitchPos11.UseVisualStyleBackColor = true;
            this.rbtnSwitchPos11.CheckedChanged += new System.EventHandler(this.rbtnSwitchPos_CheckedChanged);
            // 
            // rbtnSwitchPos12
            // 
            this.rbtnSwitchPos12.AutoSize = true;
            this.rbtnSwitchPos12.Location = new System.Drawing.Point(108, 3);
            this.rbtnSwitchPos12.Name = "rbtnSwitchPos12";
            this.rbtnSwitchPos12.Size = new System.Drawing.Size(15, 14);
            this.rbtnSwitchPos12.TabIndex = 30;
            this.rbtnSwitchPos12.Tag = "5";
            this.rbtnSwitchPos12.UseVisualStyleBackColor = true;
            this.rbtnSwitchPos12.CheckedChanged += new System.EventHandler(this.rbtnSwitchPos_CheckedChanged);
            // 
            // flpRow3
            // 
            this.flpRow3.Anchor = ((AnchorStyles)((AnchorStyles.Top)));
            tblMainTablePanel.SetColumnSpan(this.flpRow3, 2);
            this.flpRow3.Controls.Add(this.rbtnSwitchPos13);
            this.flpRow3.Controls.Add(this.rbtnSwitchPos14);
            this.flpRow3.Controls.Add(this.rbtnSwitchPos15);
            this.flpRow3.Controls.Add(this.rbtnSwitchPos16);
            this.flpRow3.Controls.Add(this.rbtnSwitchPos17);
            this.flpRow3.Controls.Add(this.rbtnSwitchPos18);
            this.flpRow3.Location = new System.Drawing.Point(390, 320);
            this.flpRow3.Name = "flpRow3";
            this.flpRow3.Size = new System.Drawing.Size(129, 23);
            this.flpRow3.TabIndex = 18;
            this.flpRow3.Tag = "2";
            // 
            // rbtnSwitchPos13
            // 
            this.rbtnSwitchPos13.AutoSize = true;
            this.rbtnSwitchPos13.Location = new System.Drawing.Point(3, 3);
            this.rbtnSwitchPos13.Name = "rbtnSwitchPos13";
            this.rbtnSwitchPos13.Size = new System.Drawing.Size(15, 14);
            this.rbtnSwitchPos13.TabIndex = 31;
            this.rbtnSwitchPos13.Tag = "0";
            this.rbtnSwitchPos13.UseVisualStyleBackColor = true;
            this.rbtnSwitchPos13.CheckedChanged += new System.EventHandler(this.rbtnSwitchPos_CheckedChanged);
            // 
            // rbtnSwitchPos14
            // 
            this.rbtnSwitchPos14.AutoSize = true;
            this.rbtnSwitchPos14.Location = new System.Drawing.Point(24, 3);
            this.rbtnSwitchPos14.Name = "rbtnSwitchPos14";
            this.rbtnSwitchPos14.Size = new System.Drawing.Size(15, 14);
            this.rbtnSwitchPos14.TabIndex = 32;
            this.rbtnSwitchPos14.Tag = "1";
            this.rbtnSwitchPos14.UseVisualStyleBackColor = true;
            this.rbtnSwitchPos14.CheckedChanged += new System.EventHandler(this.rbtnSwitchPos_CheckedChanged);
            // 
            // rbtnSwitchPos15
            // 
            this.rbtnSwitchPos15.AutoSize = true;
            this.rbtnSwitchPos15.Location = new System.Drawing.Point(45, 3);
            this.rbtnSwitchPos15.Name = "rbtnSwitchPos15";
            this.rbtnSwitchPos15.Size = new System.Drawing.Size(15, 14);
            this.rbtnSwitchPos15.TabIndex = 33;
            this.rbtnSwitchPos15.Tag = "2";
            this.rbtnSwitchPos15.UseVisualStyleBackColor = true;
            this.rbtnSwitchPos15.CheckedChanged += new System.EventHandler(this.rbtnSwitchPos_CheckedChanged);
            // 
            // rbtnSwitchPos16
            // 
            this.rbtnSwitchPos16.AutoSize = true;
            this.rbtnSwitchPos16.Location = new System.Drawing.Point(66, 3);
            this.rbtnSwitchPos16.Name = "rbtnSwitchPos16";
            this.rbtnSwitchPos16.Size = new System.Drawing.Size(15, 14);
            this.rbtnSwitchPos16.TabIndex = 34;
            this.rbtnSwitchPos16.Tag = "3";
            this.rbtnSwitchPos16.UseVisualStyleBackColor = true;
            this.rbtnSwitchPos16.CheckedChanged += new System.EventHandler(this.rbtnSwitchPos_CheckedChanged);
            // 
            // rbtnSwitchPos17
            // 
            this.rbtnSwitchPos17.AutoSize = true;
            this.rbtnSwitchPos17.Location = new System.Drawing.Point(87, 3);
            this.rbtnSwitchPos17.Name = "rbtnSwitchPos17";
            this.rbtnSwitchPos17.Size = new System.Drawing.Size(15, 14);
            this.rbtnSwitchPos17.TabIndex = 35;
            this.rbtnSwitchPos17.Tag = "4";
            this.rbtnSwitchPos17.UseVisualStyleBackColor = true;
            this.rbtnSwitchPos17.CheckedChanged += new System.EventHandler(this.rbtnSwitchPos_CheckedChanged);
            // 
            // rbtnSwitchPos18
            // 
            this.rbtnSwitchPos18.AutoSize = true;
            this.rbtnSwitchPos18.Location = new System.Drawing.Point(108, 3);
            this.rbtnSwitchPos18.Name = "rbtnSwitchPos18";
            this.rbtnSwitchPos18.Size = new System.Drawing.Size(15, 14);
            this.rbtnSwitchPos18.TabIndex = 36;
            this.rbtnSwitchPos18.Tag = "5";
            this.rbtnSwitchPos18.UseVisualStyleBackColor = true;
            this.rbtnSwitchPos18.CheckedChanged += new System.EventHandler(this.rbtnSwitchPos_CheckedChanged);
            // 
            // chbUseSecondInput
            // 
            this.chbUseSecondInput.Anchor = ((AnchorStyles)((AnchorStyles.None)));
            this.chbUseSecondInput.AutoSize = true;
            this.chbUseSecondInput.Location = new System.Drawing.Point(189, 231);
            this.chbUseSecondInput.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chbUseSecondInput.Name = "chbUseSecondInput";
            this.chbUseSecondInput.Size = new System.Drawing.Size(15, 14);
            this.chbUseSecondInput.TabIndex = 19;
            this.chbUseSecondInput.UseVisualStyleBackColor = true;
            this.chbUseSecondInput.CheckedChanged += new System.EventHandler(this.chbUseSecondInput_CheckedChanged);
            // 
            // chbUseThirdInput
            // 
            this.chbUseThirdInput.Anchor = ((AnchorStyles)((AnchorStyles.None)));
            this.chbUseThirdInput.AutoSize = true;
            this.chbUseThirdInput.Location = new System.Drawing.Point(375, 231);
            this.chbUseThirdInput.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chbUseThirdInput.Name = "chbUseThirdInput";
            this.chbUseThirdInput.Size = new System.Drawing.Size(15, 14);
            this.chbUseThirdInput.TabIndex = 20;
            this.chbUseThirdInput.UseVisualStyleBackColor = true;
            this.chbUseThirdInput.CheckedChanged += new System.EventHandler(this.chbUseThirdInput_CheckedChanged);
            // 
            // pnlNotch
            // 
            this.pnlNotch.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.pnlNotch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tblMainTablePanel.SetColumnSpan(this.pnlNotch, 2);
            this.pnlNotch.Location = new System.Drawing.Point(375, 103);
            this.pnlNotch.Name = "pnlNotch";
            this.pnlNotch.Size = new System.Drawing.Size(160, 60);
            this.pnlNotch.TabIndex = 16;
            this.pnlNotch.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlNotch_Paint);
            // 
            // pnlSwitchPos
            // 
            this.pnlSwitchPos.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.pnlSwitchPos.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tblMainTablePanel.SetColumnSpan(this.pnlSwitchPos, 2);
            this.pnlSwitchPos.Location = new System.Drawing.Point(189, 103);
            this.pnlSwitchPos.Name = "pnlSwitchPos";
            this.pnlSwitchPos.Size = new System.Drawing.Size(160, 60);
            this.pnlSwitchPos.TabIndex = 15;
            this.pnlSwitchPos.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlSwitchPos_Paint);
            // 
            // lblSwitchActuation
            // 
            this.lblSwitchActuation.Anchor = ((AnchorStyles)((AnchorStyles.Left)));
            this.lblSwitchActuation.AutoSize = true;
            this.lblSwitchActuation.Location = new System.Drawing.Point(3, 74);
            this.lblSwitchActuation.MaximumSize = new System.Drawing.Size(140, 0);
            this.lblSwitchActuation.Name = "lblSwitchActuation";
            this.lblSwitchActuation.Size = new System.Drawing.Size(135, 26);
            this.lblSwitchActuation.TabIndex = 22;
            this.lblSwitchActuation.Text = "~SwitchConfiguratorSwitchActuation";
            // 
            // lblShowSwitchPos
            // 
            this.lblShowSwitchPos.Anchor = ((AnchorStyles)((AnchorStyles.Left)));
            this.lblShowSwitchPos.AutoSize = true;
            this.lblShowSwitchPos.Location = new System.Drawing.Point(204, 74);
            this.lblShowSwitchPos.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblShowSwitchPos.MaximumSize = new System.Drawing.Size(114, 0);
            this.lblShowSwitchPos.Name = "lblShowSwitchPos";
            this.lblShowSwitchPos.Size = new System.Drawing.Size(110, 26);
            this.lblShowSwitchPos.TabIndex = 23;
            this.lblShowSwitchPos.Text = "~SwitchConfiguratorShowSwitchPos";
            this.lblShowSwitchPos.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblShowSwitchPos_MouseClick);
            this.lblShowSwitchPos.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lblShowSwitchPos_MouseDoubleClick);
            // 
            // lblShowDetent
            // 
            this.lblShowDetent.Anchor = ((AnchorStyles)((AnchorStyles.Left)));
            this.lblShowDetent.AutoSize = true;
            this.lblShowDetent.Enabled = false;
            this.lblShowDetent.Location = new System.Drawing.Point(393, 74);
            this.lblShowDetent.MaximumSize = new System.Drawing.Size(140, 0);
            this.lblShowDetent.Name = "lblShowDetent";
            this.lblShowDetent.Size = new System.Drawing.Size(138, 26);
            this.lblShowDetent.TabIndex = 24;
            this.lblShowDetent.Text = "~SwitchConfiguratorShowDetent";
            this.lblShowDetent.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblShowNotch_MouseClick);
            this.lblShowDetent.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lblShowNotch_MouseDoubleClick);
            // 
            // chbShowDetent
            // 
            this.chbShowDetent.Anchor = ((AnchorStyles)((AnchorStyles.None)));
            this.chbShowDetent.AutoSize = true;
            this.chbShowDetent.Location = new System.Drawing.Point(375, 80);
            this.chbShowDetent.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chbShowDetent.Name = "chbShowDetent";
            this.chbShowDetent.Size = new System.Drawing.Size(15, 14);
            this.chbShowDetent.TabIndex = 26;
            this.chbShowDetent.UseVisualStyleBackColor = true;
            this.chbShowDetent.CheckedChanged += new System.EventHandler(this.chbShowDetent_CheckedChanged);
            // 
            // chbShowSwitchPos
            // 
            this.chbShowSwitchPos.Anchor = ((AnchorStyles)((AnchorStyles.None)));
            this.chbShowSwitchPos.AutoSize = true;
            this.chbShowSwitchPos.Location = new System.Drawing.Point(189, 80);
            this.chbShowSwitchPos.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chbShowSwitchPos.Name = "chbShowSwitchPos";
            this.chbShowSwitchPos.Size = new System.Drawing.Size(15, 14);
            this.chbShowSwitchPos.TabIndex = 25;
            this.chbShowSwitchPos.UseVisualStyleBackColor = true;
            this.chbShowSwitchPos.CheckedChanged += new System.EventHandler(this.chbShowSwitchPos_CheckedChanged);
            // 
            // tblMainTablePanel
            // 
            this.tblMainTablePanel.AutoSize = true;
            this.tblMainTablePanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tblMainTablePanel.ColumnCount = 7;
            this.tblMainTablePanel.ColumnStyles.Add(new ColumnStyle());
            this.tblMainTablePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tblMainTablePanel.ColumnStyles.Add(new ColumnStyle());
            this.tblMainTablePanel.ColumnStyles.Add(new ColumnStyle());
            this.tblMainTablePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tblMainTablePanel.ColumnStyles.Add(new ColumnStyle());
            this.tblMainTablePanel.ColumnStyles.Add(new ColumnStyle());
            this.tblMainTablePanel.Controls.Add(this.lblInitialPos, 0, 1);
            this.tblMainTablePanel.Controls.Add(this.lblSwitchPosCount, 0, 0);
            this.tblMainTablePanel.Controls.Add(this.lblShowDetent, 6, 3);
            this.tblMainTablePanel.Controls.Add(this.chbShowDetent, 5, 3);
            this.tblMainTablePanel.Controls.Add(this.chbShowSwitchPos, 2, 3);
            this.tblMainTablePanel.Controls.Add(this.lblShowSwitchPos, 3, 3);
            this.tblMainTablePanel.Controls.Add(this.lblSwitchActuation, 0, 3);
            this.tblMainTablePanel.Controls.Add(this.pnlSwitchPos, 2, 4);
            this.tblMainTablePanel.Controls.Add(this.pnlNotch, 5, 4);
            this.tblMainTablePanel.Controls.Add(this.pnlInputRow, 0, 8);
            this.tblMainTablePanel.Controls.Add(this.pnlInputRow2, 2, 8);
            this.tblMainTablePanel.Controls.Add(this.pnlInputRow3, 5, 8);
            this.tblMainTablePanel.Controls.Add(this.chbUseSecondInput, 2, 7);
            this.tblMainTablePanel.Controls.Add(this.lblUseSecondInput, 3, 7);
            this.tblMainTablePanel.Controls.Add(this.chbUseThirdInput, 5, 7);
            this.tblMainTablePanel.Controls.Add(this.lblUseThirdInput, 6, 7);
            this.tblMainTablePanel.Controls.Add(this.flpRow1, 0, 9);
            this.tblMainTablePanel.Controls.Add(this.flpRow2, 2, 9);
            this.tblMainTablePanel.Controls.Add(this.flpRow3, 5, 9);
            this.tblMainTablePanel.Controls.Add(this.cmbSwitchActuation, 0, 4);
            this.tblMainTablePanel.Controls.Add(this.chbSwitchPosNumberingStartWithZero, 2, 5);
            this.tblMainTablePanel.Controls.Add(this.lblSwitchPosNumberingStartsWithZero, 3, 5);
            this.tblMainTablePanel.Controls.Add(this.cmbSwitchPosCount, 2, 0);
            this.tblMainTablePanel.Controls.Add(this.cmbInitialSwitchPos, 2, 1);
            this.tblMainTablePanel.Location = new System.Drawing.Point(3, 0);
            this.tblMainTablePanel.Name = "tblMainTablePanel";
            this.tblMainTablePanel.RowCount = 10;
            this.tblMainTablePanel.RowStyles.Add(new RowStyle());
            this.tblMainTablePanel.RowStyles.Add(new RowStyle());
            this.tblMainTablePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tblMainTablePanel.RowStyles.Add(new RowStyle());
            this.tblMainTablePanel.RowStyles.Add(new RowStyle());
            this.tblMainTablePanel.RowStyles.Add(new RowStyle());
            this.tblMainTablePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tblMainTablePanel.RowStyles.Add(new RowStyle());
            this.tblMainTablePanel.RowStyles.Add(new RowStyle());
            this.tblMainTablePanel.RowStyles.Add(new RowStyle());
            this.tblMainTablePanel.Size = new System.Drawing.Size(538, 346);
            this.tblMainTablePanel.TabIndex = 27;
            // 
            // lblUseSecondInput
            // 
            this.lblUseSecondInput.Anchor = ((AnchorStyles)((AnchorStyles.Left)));
            this.lblUseSecondInput.AutoSize = true;
            this.lblUseSecondInput.Location = new System.Drawing.Point(204, 225);
            this.lblUseSecondInput.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblUseSecondInput.MaximumSize = new System.Drawing.Size(140, 0);
            this.lblUseSecondInput.Name = "lblUseSecondInput";
            this.lblUseSecondInput.Size = new System.Drawing.Size(135, 26);
            this.lblUseSecondInput.TabIndex = 28;
            this.lblUseSecondInput.Text = "~SwitchConfiguratorUseSecondInput";
            this.lblUseSecondInput.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblUseSecondInput_MouseClick);
            this.lblUseSecondInput.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lblUseSecondInput_MouseDoubleClick);
            // 
            // lblUseThirdInput
            // 
            this.lblUseThirdInput.Anchor = ((AnchorStyles)((AnchorStyles.Left)));
            this.lblUseThirdInput.AutoSize = true;
            this.lblUseThirdInput.Enabled = false;
            this.lblUseThirdInput.Location = new System.Drawing.Point(393, 225);
            this.lblUseThirdInput.MaximumSize = new System.Drawing.Size(140, 0);
            this.lblUseThirdInput.Name = "lblUseThirdInput";
            this.lblUseThirdInput.Size = new System.Drawing.Size(140, 26);
            this.lblUseThirdInput.TabIndex = 28;
            this.lblUseThirdInput.Text = "~SwitchConfiguratorUseThirdInput";
            this.lblUseThirdInput.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblUseThirdInput_MouseClick);
            this.lblUseThirdInput.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lblUseThirdInput_MouseDoubleClick);
            // 
            // cmbSwitchActuation
            // 
            this.cmbSwitchActuation.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.cmbSwitchActuation.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbSwitchActuation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSwitchActuation.DropDownWidth = 220;
            this.cmbSwitchActuation.FormattingEnabled = true;
            this.cmbSwitchActuation.ImageAreaProportion = 50D;
            this.cmbSwitchActuation.ShowImages = true;
            this.cmbSwitchActuation.ItemHeight = 52;
            this.cmbSwitchActuation.Location = new System.Drawing.Point(3, 103);
            this.cmbSwitchActuation.Name = "cmbSwitchActuation";
            this.cmbSwitchActuation.Size = new System.Drawing.Size(160, 58);
            this.cmbSwitchActuation.TabIndex = 29;
            this.cmbSwitchActuation.SelectedIndexChanged += new System.EventHandler(this.cmbSwitchActuation_SelectedIndexChanged);
            // 
            // chbSwitchPosNumberingStartWithZero
            // 
            this.chbSwitchPosNumberingStartWithZero.Anchor = ((AnchorStyles)((AnchorStyles.None)));
            this.chbSwitchPosNumberingStartWithZero.AutoSize = true;
            this.chbSwitchPosNumberingStartWithZero.Enabled = false;
            this.chbSwitchPosNumberingStartWithZero.Location = new System.Drawing.Point(189, 178);
            this.chbSwitchPosNumberingStartWithZero.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chbSwitchPosNumberingStartWithZero.Name = "chbSwitchPosNumberingStartWithZero";
            this.chbSwitchPosNumberingStartWithZero.Size = new System.Drawing.Size(15, 14);
            this.chbSwitchPosNumberingStartWithZero.TabIndex = 30;
            this.chbSwitchPosNumberingStartWithZero.UseVisualStyleBackColor = true;
            this.chbSwitchPosNumberingStartWithZero.CheckedChanged += new System.EventHandler(this.chbSwitchPosNumberingStartsWithZero_CheckedChanged);
            // 
            // lblSwitchPosNumberingStartsWithZero
            // 
            this.lblSwitchPosNumberingStartsWithZero.Anchor = ((AnchorStyles)((AnchorStyles.Left)));
            this.lblSwitchPosNumberingStartsWithZero.AutoSize = true;
            this.lblSwitchPosNumberingStartsWithZero.Enabled = false;
            this.lblSwitchPosNumberingStartsWithZero.Location = new System.Drawing.Point(204, 166);
            this.lblSwitchPosNumberingStartsWithZero.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblSwitchPosNumberingStartsWithZero.MaximumSize = new System.Drawing.Size(114, 0);
            this.lblSwitchPosNumberingStartsWithZero.Name = "lblSwitchPosNumberingStartsWithZero";
            this.lblSwitchPosNumberingStartsWithZero.Size = new System.Drawing.Size(111, 39);
            this.lblSwitchPosNumberingStartsWithZero.TabIndex = 31;
            this.lblSwitchPosNumberingStartsWithZero.Text = "~SwitchConfiguratorSwitchPosNumberingStartWithZero";
            this.lblSwitchPosNumberingStartsWithZero.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblSwitchPosNumberingStartsWithZero_MouseClick);
            this.lblSwitchPosNumberingStartsWithZero.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lblSwitchPosNumberingStartsWithZero_MouseDoubleClick);
            // 
            // cmbSwitchPosCount
            // 
            this.cmbSwitchPosCount.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            tblMainTablePanel.SetColumnSpan(this.cmbSwitchPosCount, 2);
            this.cmbSwitchPosCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSwitchPosCount.FormattingEnabled = true;
            this.cmbSwitchPosCount.Location = new System.Drawing.Point(189, 3);
            this.cmbSwitchPosCount.Name = "cmbSwitchPosCount";
            this.cmbSwitchPosCount.Size = new System.Drawing.Size(160, 21);
            this.cmbSwitchPosCount.TabIndex = 12;
            this.cmbSwitchPosCount.SelectedIndexChanged += new System.EventHandler(this.cmbSwitchPosCount_SelectedIndexChanged);
            // 
            // SwitchConfiguratorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tblMainTablePanel);
            this.Name = "SwitchConfiguratorControl";
            this.Size = new System.Drawing.Size(544, 349);
            this.Load += new System.EventHandler(this.MainWindow_Shown);
            this.flpRow1.ResumeLayout(false);
            this.flpRow1.PerformLayout();
            this.flpRow2.ResumeLayout(false);
            this.flpRow2.PerformLayout();
            this.flpRow3.ResumeLayout(false);
            this.flpRow3.PerformLayout();
            this.tblMainTablePanel.ResumeLayout(false);
            this.tblMainTablePanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private Label lblInitialPos;
        private ComboBox cmbInitialSwitchPos;
        private Label lblSwitchPosCount;
        private Panel pnlInputRow;
        private Panel pnlInputRow2;
        private Panel pnlInputRow3;
        private FlowLayoutPanel flpRow1;
        private CheckBox rbtnSwitchPos1;
        private CheckBox rbtnSwitchPos2;
        private CheckBox rbtnSwitchPos3;
        private CheckBox rbtnSwitchPos4;
        private CheckBox rbtnSwitchPos5;
        private CheckBox rbtnSwitchPos6;
        private FlowLayoutPanel flpRow2;
        private CheckBox rbtnSwitchPos7;
        private CheckBox rbtnSwitchPos8;
        private CheckBox rbtnSwitchPos9;
        private CheckBox rbtnSwitchPos10;
        private CheckBox rbtnSwitchPos11;
        private CheckBox rbtnSwitchPos12;
        private FlowLayoutPanel flpRow3;
        private CheckBox rbtnSwitchPos13;
        private CheckBox rbtnSwitchPos14;
        private CheckBox rbtnSwitchPos15;
        private CheckBox rbtnSwitchPos16;
        private CheckBox rbtnSwitchPos17;
        private CheckBox rbtnSwitchPos18;
        private CheckBox chbUseSecondInput;
        private CheckBox chbUseThirdInput;
        private TableLayoutPanel tblMainTablePanel;
        private Label lblUseThirdInput;
        private Label lblUseSecondInput;
        private Label lblShowDetent;
        private CheckBox chbShowDetent;
        private CheckBox chbShowSwitchPos;
        private Label lblShowSwitchPos;
        private Label lblSwitchActuation;
        private Panel pnlSwitchPos;
        private Panel pnlNotch;
        private ComboBox cmbSwitchPosCount;
        private ImageComboBox cmbSwitchActuation;
        private CheckBox chbSwitchPosNumberingStartWithZero;
        private Label lblSwitchPosNumberingStartsWithZero;
    }
}
