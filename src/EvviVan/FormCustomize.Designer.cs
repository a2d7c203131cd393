using GalriVia;
namespace EvviVan
{
    partial class FormCustomize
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
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.radioRenderModeSystem = new System.Windows.Forms.RadioButton();
            this.radioRenderModeProfessional = new System.Windows.Forms.RadioButton();
            this.radioRenderModeManager = new System.Windows.Forms.RadioButton();
            this.tabControl.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(205, 231);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 10;
            this.ButtonCancel.Text = "~ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOK.Location = new System.Drawing.Point(124, 231);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.TabIndex = 9;
            this.ButtonOK.Text = "~ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Location = new System.Drawing.Point(12, 12);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(268, 202);
            this.tabControl.TabIndex = 11;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.radioRenderModeManager);
            this.tabPage2.Controls.Add(this.radioRenderModeProfessional);
            this.tabPage2.Controls.Add(this.radioRenderModeSystem);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(260, 176);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "~TabAppearance";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // radioRenderModeSystem
            // 
            this.radioRenderModeSystem.AutoSize = true;
            this.radioRenderModeSystem.Location = new System.Drawing.Point(32, 32);
            this.radioRenderModeSystem.Name = "radioRenderModeSystem";
            this.radioRenderModeSystem.Size = new System.Drawing.Size(159, 17);
            this.radioRenderModeSystem.TabIndex = 0;
            this.radioRenderModeSystem.TabStop = true;
            this.radioRenderModeSystem.Text = "~OptionRenderModeSystem";
            this.radioRenderModeSystem.UseVisualStyleBackColor = true;
            // 
            // radioRenderModeProfessional
            // 
            this.radioRenderModeProfessional.AutoSize = true;
            this.radioRenderModeProfessional.Location = new System.Drawing.Point(32, 55);
            this.radioRenderModeProfessional.Name = "radioRenderModeProfessional";
            this.radioRenderModeProfessional.Size = new System.Drawing.Size(182, 17);
            this.radioRenderModeProfessional.TabIndex = 1;
            this.radioRenderModeProfessional.TabStop = true;
            this.radioRenderModeProfessional.Text = "~OptionRenderModeProfessional";
            this.radioRenderModeProfessional.UseVisualStyleBackColor = true;
            // 
            // radioRenderModeManager
            // 
            this.radioRenderModeManager.AutoSize = true;
            this.radioRenderModeManager.Location = new System.Drawing.Point(32, 78);
            this.radioRenderModeManager.Name = "radioRenderModeManager";
            this.radioRenderModeManager.Size = new System.Drawing.Size(202, 17);
            this.radioRenderModeManager.TabIndex = 2;
            this.radioRenderModeManager.TabStop = true;
            this.radioRenderModeManager.Text = "~OptionRenderModeRenderManager";
            this.radioRenderModeManager.UseVisualStyleBackColor = true;
            // 
            // FormCustomize
            // 
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCustomize";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "~TitleCustomize";
            this.Load += new System.EventHandler(this.FormCustomize_Load);
            this.tabControl.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Button ButtonCancel;
        public System.Windows.Forms.Button ButtonOK;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.RadioButton radioRenderModeManager;
        private System.Windows.Forms.RadioButton radioRenderModeProfessional;
        private System.Windows.Forms.RadioButton radioRenderModeSystem;
    }
}
