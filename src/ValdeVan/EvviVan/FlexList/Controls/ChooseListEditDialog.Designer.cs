namespace ValdeVan.EvviVan.FlexList.Controls {
	partial class ChooseListEditDialog {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.buttonHelp = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.labelQuestion = new System.Windows.Forms.Label();
			this.buttonCurrentList = new System.Windows.Forms.Button();
			this.buttonExternalTemplate = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// buttonHelp
			// 
			this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonHelp.Location = new System.Drawing.Point(197, 149);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new System.Drawing.Size(75, 23);
			this.buttonHelp.TabIndex = 13;
			this.buttonHelp.Text = "~ButtonHelp";
			this.buttonHelp.UseVisualStyleBackColor = true;
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(116, 149);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 12;
			this.buttonCancel.Text = "~ButtonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// labelQuestion
			// 
			this.labelQuestion.Location = new System.Drawing.Point(12, 9);
			this.labelQuestion.Name = "labelQuestion";
			this.labelQuestion.Size = new System.Drawing.Size(260, 51);
			this.labelQuestion.TabIndex = 14;
			this.labelQuestion.Text = "~MessageRequestWhichListToEdit";
			// 
			// buttonCurrentList
			// 
			this.buttonCurrentList.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.buttonCurrentList.Location = new System.Drawing.Point(12, 63);
			this.buttonCurrentList.Name = "buttonCurrentList";
			this.buttonCurrentList.Size = new System.Drawing.Size(260, 23);
			this.buttonCurrentList.TabIndex = 15;
			this.buttonCurrentList.Text = "~BuutonOnlyTheCurrentList";
			this.buttonCurrentList.UseVisualStyleBackColor = true;
			// 
			// buttonExternalTemplate
			// 
			this.buttonExternalTemplate.DialogResult = System.Windows.Forms.DialogResult.No;
			this.buttonExternalTemplate.Location = new System.Drawing.Point(12, 101);
			this.buttonExternalTemplate.Name = "buttonExternalTemplate";
			this.buttonExternalTemplate.Size = new System.Drawing.Size(260, 23);
			this.buttonExternalTemplate.TabIndex = 16;
			this.buttonExternalTemplate.Text = "~ButtonTheExternalListTemplate";
			this.buttonExternalTemplate.UseVisualStyleBackColor = true;
			// 
			// ChooseListEditDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 184);
			this.Controls.Add(this.buttonExternalTemplate);
			this.Controls.Add(this.buttonCurrentList);
			this.Controls.Add(this.labelQuestion);
			this.Controls.Add(this.buttonHelp);
			this.Controls.Add(this.buttonCancel);
			this.MinimumSize = new System.Drawing.Size(300, 222);
			this.Name = "ChooseListEditDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "~ButtonEditListTemplate";
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Button buttonHelp;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Label labelQuestion;
		private System.Windows.Forms.Button buttonCurrentList;
		private System.Windows.Forms.Button buttonExternalTemplate;
	}
}
