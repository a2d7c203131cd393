namespace ValdeVan.EvviVan.DrawingFrame.Controls
{
    partial class TabTitleBlockTemplateControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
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
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.textBoxCustomTitleBlockTemplate = new System.Windows.Forms.TextBox();
            this.radioButtonCustomTemplate = new System.Windows.Forms.RadioButton();
            this.radioButtonBuiltInTemplate = new System.Windows.Forms.RadioButton();
            this.comboBoxTitleBlockTemplate = new System.Windows.Forms.ComboBox();
            this.label35 = new System.Windows.Forms.Label();
            this.tableView = new ValdeVan.EvviVan.Table.Controls.TableView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.AutoSize = true;
            this.groupBox1.Controls.Add(this.buttonBrowse);
            this.groupBox1.Controls.Add(this.textBoxCustomTitleBlockTemplate);
            this.groupBox1.Controls.Add(this.radioButtonCustomTemplate);
            this.groupBox1.Controls.Add(this.radioButtonBuiltInTemplate);
            this.groupBox1.Controls.Add(this.comboBoxTitleBlockTemplate);
            this.groupBox1.Location = new System.Drawing.Point(3, 16);
            this.groupBox1.MaximumSize = new System.Drawing.Size(400, 158);
            this.groupBox1.MinimumSize = new System.Drawing.Size(350, 158);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(400, 158);
            this.groupBox1.TabIndex = 29;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "~LabelTitleBlockTemplate";
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBrowse.Location = new System.Drawing.Point(261, 126);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(115, 23);
            this.buttonBrowse.TabIndex = 31;
            this.buttonBrowse.Text = "~ButtonBrowse";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            // 
            // textBoxCustomTitleBlockTemplate
            // 
            this.textBoxCustomTitleBlockTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxCustomTitleBlockTemplate.Location = new System.Drawing.Point(35, 102);
            this.textBoxCustomTitleBlockTemplate.Name = "textBoxCustomTitleBlockTemplate";
            this.textBoxCustomTitleBlockTemplate.Size = new System.Drawing.Size(341, 20);
            this.textBoxCustomTitleBlockTemplate.TabIndex = 30;
            // 
            // radioButtonCustomTemplate
            // 
            this.radioButtonCustomTemplate.AutoSize = true;
            this.radioButtonCustomTemplate.Location = new System.Drawing.Point(19, 79);
            this.radioButtonCustomTemplate.Name = "radioButtonCustomTemplate";
            this.radioButtonCustomTemplate.Size = new System.Drawing.Size(142, 17);
            this.radioButtonCustomTemplate.TabIndex = 29;
            this.radioButtonCustomTemplate.Text = "~OptionCustomTemplate";
            this.radioButtonCustomTemplate.UseVisualStyleBackColor = true;
            // 
            // radioButtonBuiltInTemplate
            // 
            this.radioButtonBuiltInTemplate.AutoSize = true;
            this.radioButtonBuiltInTemplate.Checked = true;
            this.radioButtonBuiltInTemplate.Location = new System.Drawing.Point(19, 24);
            this.radioButtonBuiltInTemplate.Name = "radioButtonBuiltInTemplate";
            this.radioButtonBuiltInTemplate.Size = new System.Drawing.Size(136, 17);
            this.radioButtonBuiltInTemplate.TabIndex = 28;
            this.radioButtonBuiltInTemplate.TabStop = true;
            this.radioButtonBuiltInTemplate.Text = "~OptionBuiltInTemplate";
            this.radioButtonBuiltInTemplate.UseVisualStyleBackColor = true;
            // 
            // comboBoxTitleBlockTemplate
            // 
            this.comboBoxTitleBlockTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxTitleBlockTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTitleBlockTemplate.FormattingEnabled = true;
            this.comboBoxTitleBlockTemplate.Location = new System.Drawing.Point(35, 47);
            this.comboBoxTitleBlockTemplate.Name = "comboBoxTitleBlockTemplate";
            this.comboBoxTitleBlockTemplate.Size = new System.Drawing.Size(341, 21);
            this.comboBoxTitleBlockTemplate.TabIndex = 26;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(409, 6);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(78, 13);
            this.label35.TabIndex = 31;
            this.label35.Text = "~LabelPreview";
            // 
            // tableView
            // 
            this.tableView.AllowDrop = true;
            this.tableView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableView.AutoScroll = true;
            this.tableView.AutoScrollMinSize = new System.Drawing.Size(1000, 1000);
            this.tableView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tableView.Editable = false;
            this.tableView.Location = new System.Drawing.Point(409, 22);
            this.tableView.MinimumSize = new System.Drawing.Size(100, 100);
            this.tableView.Name = "tableView";
            this.tableView.Size = new System.Drawing.Size(180, 152);
            this.tableView.TabIndex = 30;
            this.tableView.ViewMarginX = 20;
            this.tableView.ViewMarginY = 20;
            this.tableView.ZoomFactor = 1D;
            this.tableView.ZoomKey = System.Windows.Forms.Keys.Control;
            //
            // panel1
            //
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.label35);
            this.panel1.Controls.Add(this.tableView);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(600, 184);
            this.panel1.TabIndex = 32;
            // 
            // TabTitleBlockTemplateControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.MinimumSize = new System.Drawing.Size(600, 180);
            this.Name = "TabTitleBlockTemplateControl";
            this.Size = new System.Drawing.Size(600, 184);
            this.Load += new System.EventHandler(this.TabTitleBlockTemplateControl_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region New Controls
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.TextBox textBoxCustomTitleBlockTemplate;
        private System.Windows.Forms.RadioButton radioButtonCustomTemplate;
        private System.Windows.Forms.RadioButton radioButtonBuiltInTemplate;
        private System.Windows.Forms.ComboBox comboBoxTitleBlockTemplate;
        private ValdeVan.EvviVan.Table.Controls.TableView tableView;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Panel panel1;
        #endregion
    }
}
