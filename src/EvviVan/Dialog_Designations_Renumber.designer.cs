namespace EvviVan
{
    partial class RenumberDesignationsDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonHelp = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonNext = new System.Windows.Forms.Button();
            this.ButtonPrevious = new System.Windows.Forms.Button();
            this.groupBoxObjectTypes = new System.Windows.Forms.GroupBox();
            this.checkBoxUser = new System.Windows.Forms.CheckBox();
            this.checkBoxElectric = new System.Windows.Forms.CheckBox();
            this.checkBoxFluidics = new System.Windows.Forms.CheckBox();
            this.checkBoxFree = new System.Windows.Forms.CheckBox();
            this.groupBoxSortDirection = new System.Windows.Forms.GroupBox();
            this.radioButtonH = new System.Windows.Forms.RadioButton();
            this.radioButtonF = new System.Windows.Forms.RadioButton();
            this.radioButtonD = new System.Windows.Forms.RadioButton();
            this.radioButtonB = new System.Windows.Forms.RadioButton();
            this.radioButtonC = new System.Windows.Forms.RadioButton();
            this.radioButtonG = new System.Windows.Forms.RadioButton();
            this.radioButtonE = new System.Windows.Forms.RadioButton();
            this.radioButtonA = new System.Windows.Forms.RadioButton();
            this.ButtonFinish = new System.Windows.Forms.Button();
            this.checkBoxNA = new System.Windows.Forms.CheckBox();
            this.checkBoxFirst = new System.Windows.Forms.CheckBox();
            this.groupBoxObjectTypes.SuspendLayout();
            this.groupBoxSortDirection.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.Location = new System.Drawing.Point(467, 443);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 9;
            this.buttonHelp.Text = "~ButtonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(386, 443);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 8;
            this.ButtonCancel.Text = "~ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // ButtonNext
            // 
            this.ButtonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonNext.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonNext.Location = new System.Drawing.Point(103, 443);
            this.ButtonNext.Name = "ButtonNext";
            this.ButtonNext.Size = new System.Drawing.Size(85, 23);
            this.ButtonNext.TabIndex = 6;
            this.ButtonNext.Text = "~ButtonNext";
            this.ButtonNext.UseVisualStyleBackColor = true;
            this.ButtonNext.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // ButtonPrevious
            // 
            this.ButtonPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonPrevious.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonPrevious.Enabled = false;
            this.ButtonPrevious.Location = new System.Drawing.Point(12, 443);
            this.ButtonPrevious.Name = "ButtonPrevious";
            this.ButtonPrevious.Size = new System.Drawing.Size(85, 23);
            this.ButtonPrevious.TabIndex = 5;
            this.ButtonPrevious.Text = "~ButtonPrevious";
            this.ButtonPrevious.UseVisualStyleBackColor = true;
            // 
            // groupBoxObjectTypes
            // 
            this.groupBoxObjectTypes.Controls.Add(this.checkBoxUser);
            this.groupBoxObjectTypes.Controls.Add(this.checkBoxElectric);
            this.groupBoxObjectTypes.Controls.Add(this.checkBoxFluidics);
            this.groupBoxObjectTypes.Controls.Add(this.checkBoxFree);
            this.groupBoxObjectTypes.Location = new System.Drawing.Point(32, 12);
            this.groupBoxObjectTypes.Name = "groupBoxObjectTypes";
            this.groupBoxObjectTypes.Size = new System.Drawing.Size(288, 113);
            this.groupBoxObjectTypes.TabIndex = 0;
            this.groupBoxObjectTypes.TabStop = false;
            this.groupBoxObjectTypes.Text = "~LabelObjectTypes";
            // 
            // checkBoxUser
            // 
            this.checkBoxUser.AutoSize = true;
            this.checkBoxUser.Location = new System.Drawing.Point(6, 88);
            this.checkBoxUser.Name = "checkBoxUser";
            this.checkBoxUser.Size = new System.Drawing.Size(123, 17);
            this.checkBoxUser.TabIndex = 3;
            this.checkBoxUser.Text = "~OptionUserDefined";
            this.checkBoxUser.UseVisualStyleBackColor = true;
            // 
            // checkBoxElectric
            // 
            this.checkBoxElectric.AutoSize = true;
            this.checkBoxElectric.Location = new System.Drawing.Point(6, 65);
            this.checkBoxElectric.Name = "checkBoxElectric";
            this.checkBoxElectric.Size = new System.Drawing.Size(99, 17);
            this.checkBoxElectric.TabIndex = 2;
            this.checkBoxElectric.Text = "~OptionElectric";
            this.checkBoxElectric.UseVisualStyleBackColor = true;
            // 
            // checkBoxFluidics
            // 
            this.checkBoxFluidics.AutoSize = true;
            this.checkBoxFluidics.Location = new System.Drawing.Point(6, 42);
            this.checkBoxFluidics.Name = "checkBoxFluidics";
            this.checkBoxFluidics.Size = new System.Drawing.Size(99, 17);
            this.checkBoxFluidics.TabIndex = 1;
            this.checkBoxFluidics.Text = "~OptionFluidics";
            this.checkBoxFluidics.UseVisualStyleBackColor = true;
            // 
            // checkBoxFree
            // 
            this.checkBoxFree.AutoSize = true;
            this.checkBoxFree.Location = new System.Drawing.Point(6, 19);
            this.checkBoxFree.Name = "checkBoxFree";
            this.checkBoxFree.Size = new System.Drawing.Size(85, 17);
            this.checkBoxFree.TabIndex = 0;
            this.checkBoxFree.Text = "~OptionFree";
            this.checkBoxFree.UseVisualStyleBackColor = true;
            // 
            // groupBoxSortDirection
            // 
            this.groupBoxSortDirection.Controls.Add(this.radioButtonH);
            this.groupBoxSortDirection.Controls.Add(this.radioButtonF);
            this.groupBoxSortDirection.Controls.Add(this.radioButtonD);
            this.groupBoxSortDirection.Controls.Add(this.radioButtonB);
            this.groupBoxSortDirection.Controls.Add(this.radioButtonC);
            this.groupBoxSortDirection.Controls.Add(this.radioButtonG);
            this.groupBoxSortDirection.Controls.Add(this.radioButtonE);
            this.groupBoxSortDirection.Controls.Add(this.radioButtonA);
            this.groupBoxSortDirection.Location = new System.Drawing.Point(32, 177);
            this.groupBoxSortDirection.Name = "groupBoxSortDirection";
            this.groupBoxSortDirection.Size = new System.Drawing.Size(288, 165);
            this.groupBoxSortDirection.TabIndex = 4;
            this.groupBoxSortDirection.TabStop = false;
            this.groupBoxSortDirection.Text = "~LabelSortDirection";
            // 
            // radioButtonH
            // 
            this.radioButtonH.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonH.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.radioButtonH.Image = global::EvviVan.Properties.Resources.sort_order_btrl;
            this.radioButtonH.Location = new System.Drawing.Point(206, 87);
            this.radioButtonH.Name = "radioButtonH";
            this.radioButtonH.Size = new System.Drawing.Size(54, 54);
            this.radioButtonH.TabIndex = 7;
            this.radioButtonH.TabStop = true;
            this.radioButtonH.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radioButtonH.UseVisualStyleBackColor = true;
            // 
            // radioButtonF
            // 
            this.radioButtonF.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonF.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.radioButtonF.Image = global::EvviVan.Properties.Resources.sort_order_tbrl;
            this.radioButtonF.Location = new System.Drawing.Point(87, 87);
            this.radioButtonF.Name = "radioButtonF";
            this.radioButtonF.Size = new System.Drawing.Size(54, 54);
            this.radioButtonF.TabIndex = 5;
            this.radioButtonF.TabStop = true;
            this.radioButtonF.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radioButtonF.UseVisualStyleBackColor = true;
            // 
            // radioButtonD
            // 
            this.radioButtonD.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonD.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.radioButtonD.Image = global::EvviVan.Properties.Resources.sort_order_rlbt;
            this.radioButtonD.Location = new System.Drawing.Point(146, 87);
            this.radioButtonD.Name = "radioButtonD";
            this.radioButtonD.Size = new System.Drawing.Size(54, 54);
            this.radioButtonD.TabIndex = 6;
            this.radioButtonD.TabStop = true;
            this.radioButtonD.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radioButtonD.UseVisualStyleBackColor = true;
            // 
            // radioButtonB
            // 
            this.radioButtonB.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonB.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.radioButtonB.Image = global::EvviVan.Properties.Resources.sort_order_lrbt;
            this.radioButtonB.Location = new System.Drawing.Point(147, 27);
            this.radioButtonB.Name = "radioButtonB";
            this.radioButtonB.Size = new System.Drawing.Size(54, 54);
            this.radioButtonB.TabIndex = 2;
            this.radioButtonB.TabStop = true;
            this.radioButtonB.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radioButtonB.UseVisualStyleBackColor = true;
            // 
            // radioButtonC
            // 
            this.radioButtonC.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonC.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.radioButtonC.Image = global::EvviVan.Properties.Resources.sort_order_rltb;
            this.radioButtonC.Location = new System.Drawing.Point(27, 87);
            this.radioButtonC.Name = "radioButtonC";
            this.radioButtonC.Size = new System.Drawing.Size(54, 54);
            this.radioButtonC.TabIndex = 4;
            this.radioButtonC.TabStop = true;
            this.radioButtonC.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radioButtonC.UseVisualStyleBackColor = true;
            // 
            // radioButtonG
            // 
            this.radioButtonG.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonG.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.radioButtonG.Image = global::EvviVan.Properties.Resources.sort_order_btlr;
            this.radioButtonG.Location = new System.Drawing.Point(207, 27);
            this.radioButtonG.Name = "radioButtonG";
            this.radioButtonG.Size = new System.Drawing.Size(54, 54);
            this.radioButtonG.TabIndex = 3;
            this.radioButtonG.TabStop = true;
            this.radioButtonG.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radioButtonG.UseVisualStyleBackColor = true;
            // 
            // radioButtonE
            // 
            this.radioButtonE.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonE.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.radioButtonE.Image = global::EvviVan.Properties.Resources.sort_order_tblr;
            this.radioButtonE.Location = new System.Drawing.Point(87, 27);
            this.radioButtonE.Name = "radioButtonE";
            this.radioButtonE.Size = new System.Drawing.Size(54, 54);
            this.radioButtonE.TabIndex = 1;
            this.radioButtonE.TabStop = true;
            this.radioButtonE.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radioButtonE.UseVisualStyleBackColor = true;
            // 
            // radioButtonA
            // 
            this.radioButtonA.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonA.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.radioButtonA.Image = global::EvviVan.Properties.Resources.sort_order_lrtb;
            this.radioButtonA.Location = new System.Drawing.Point(27, 27);
            this.radioButtonA.Name = "radioButtonA";
            this.radioButtonA.Size = new System.Drawing.Size(54, 54);
            this.radioButtonA.TabIndex = 0;
            this.radioButtonA.TabStop = true;
            this.radioButtonA.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radioButtonA.UseVisualStyleBackColor = true;
            // 
            // ButtonFinish
            // 
            this.ButtonFinish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonFinish.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonFinish.Enabled = false;
            this.ButtonFinish.Location = new System.Drawing.Point(249, 443);
            this.ButtonFinish.Name = "ButtonFinish";
            this.ButtonFinish.Size = new System.Drawing.Size(131, 23);
            this.ButtonFinish.TabIndex = 7;
            this.ButtonFinish.Text = "~ButtonFinish";
            this.ButtonFinish.UseVisualStyleBackColor = true;
            this.ButtonFinish.Click += new System.EventHandler(this.buttonFinish_Click);
            // 
            // checkBoxNA
            // 
            this.checkBoxNA.AutoSize = true;
            this.checkBoxNA.Location = new System.Drawing.Point(38, 131);
            this.checkBoxNA.Name = "checkBoxNA";
            this.checkBoxNA.Size = new System.Drawing.Size(200, 17);
            this.checkBoxNA.TabIndex = 2;
            this.checkBoxNA.Text = "~OptionRenumberOnlyUndesignated";
            this.checkBoxNA.UseVisualStyleBackColor = true;
            // 
            // checkBoxFirst
            // 
            this.checkBoxFirst.AutoSize = true;
            this.checkBoxFirst.Location = new System.Drawing.Point(38, 154);
            this.checkBoxFirst.Name = "checkBoxFirst";
            this.checkBoxFirst.Size = new System.Drawing.Size(242, 17);
            this.checkBoxFirst.TabIndex = 3;
            this.checkBoxFirst.Text = "~OptionRenumberFirstPrimaryThenSecondary";
            this.checkBoxFirst.UseVisualStyleBackColor = true;
            // 
            // Dialog_Designations_Renumber
            // 
            this.AcceptButton = this.ButtonNext;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(554, 478);
            this.Controls.Add(this.checkBoxFirst);
            this.Controls.Add(this.checkBoxNA);
            this.Controls.Add(this.ButtonFinish);
            this.Controls.Add(this.groupBoxSortDirection);
            this.Controls.Add(this.groupBoxObjectTypes);
            this.Controls.Add(this.ButtonPrevious);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonNext);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dialog_Designations_Renumber";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "~TitleRenumberDesignations";
            this.Load += new System.EventHandler(this.Dialog_Designations_Renumber_Load);
            this.groupBoxObjectTypes.ResumeLayout(false);
            this.groupBoxObjectTypes.PerformLayout();
            this.groupBoxSortDirection.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Button buttonHelp;
        public System.Windows.Forms.Button ButtonCancel;
        public System.Windows.Forms.Button ButtonNext;
        public System.Windows.Forms.Button ButtonPrevious;
        private System.Windows.Forms.GroupBox groupBoxObjectTypes;
        private System.Windows.Forms.GroupBox groupBoxSortDirection;
        private System.Windows.Forms.RadioButton radioButtonE;
        private System.Windows.Forms.RadioButton radioButtonA;
        private System.Windows.Forms.RadioButton radioButtonC;
        private System.Windows.Forms.RadioButton radioButtonG;
        private System.Windows.Forms.RadioButton radioButtonB;
        private System.Windows.Forms.RadioButton radioButtonD;
        private System.Windows.Forms.RadioButton radioButtonH;
        private System.Windows.Forms.RadioButton radioButtonF;
        public System.Windows.Forms.Button ButtonFinish;
        private System.Windows.Forms.CheckBox checkBoxFree;
        private System.Windows.Forms.CheckBox checkBoxUser;
        private System.Windows.Forms.CheckBox checkBoxElectric;
        private System.Windows.Forms.CheckBox checkBoxFluidics;
        private System.Windows.Forms.CheckBox checkBoxNA;
        private System.Windows.Forms.CheckBox checkBoxFirst;
    }
}
