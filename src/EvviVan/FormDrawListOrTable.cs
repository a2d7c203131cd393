/*
 * Offers six drawing commands as buttons. A click sets the matching public flag, sets DialogResult
 * to OK and closes, and the caller then checks which flag is true. Cancel closes with
 * DialogResult.Cancel and leaves every flag false. Each button closes the form, so at most one
 * flag is set per showing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GalriVia;
using EvviVan;

namespace EvviVan
{
    public class FormDrawListOrTable : Form
    {
        /// <summary>
        /// All six flags start false, and only the matching click handler sets one to true. None
        /// are reset, so a reused instance keeps earlier choices.
        /// </summary>
        public bool DrawPartsList;
        public bool DrawTerminalDiagram;
        public bool DrawElectricCableMap;
        public bool DrawElectricCableList;
        public bool DrawPneumaticTubeList;
        public bool DrawElectricWiringList;

        private System.ComponentModel.IContainer components;
        private Button buttonTerminaldiagram;
        private Button buttonElectricCableMap;
        private Button buttonElectricCableList;
        private Button ButtonCancel;
        public Button buttonHelp;
        private Button buttonPartsList;
        private Button btnDrawPneumaticTubeList;
        private Button btnDrawElectricWiringList;

        #region UiAufbauCode
        private void InitializeComponent()
        {
            this.buttonTerminaldiagram = new System.Windows.Forms.Button();
            this.buttonElectricCableMap = new System.Windows.Forms.Button();
            this.buttonElectricCableList = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonPartsList = new System.Windows.Forms.Button();
            this.btnDrawPneumaticTubeList = new System.Windows.Forms.Button();
            this.btnDrawElectricWiringList = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonTerminaldiagram
            // 
            this.buttonTerminaldiagram.Location = new System.Drawing.Point(12, 41);
            this.buttonTerminaldiagram.Name = "buttonTerminaldiagram";
            this.buttonTerminaldiagram.Size = new System.Drawing.Size(263, 23);
            this.buttonTerminaldiagram.TabIndex = 1;
            this.buttonTerminaldiagram.Text = "~MenuItemDrawTerminalAssignmentDiagram";
            this.buttonTerminaldiagram.UseVisualStyleBackColor = true;
            this.buttonTerminaldiagram.Click += new System.EventHandler(this.buttonTerminaldiagram_Click);
            // 
            // buttonElectricCableMap
            // 
            this.buttonElectricCableMap.Location = new System.Drawing.Point(12, 70);
            this.buttonElectricCableMap.Name = "buttonElectricCableMap";
            this.buttonElectricCableMap.Size = new System.Drawing.Size(263, 23);
            this.buttonElectricCableMap.TabIndex = 2;
            this.buttonElectricCableMap.Text = "~MenuItemDrawElectricCableMap";
            this.buttonElectricCableMap.UseVisualStyleBackColor = true;
            this.buttonElectricCableMap.Click += new System.EventHandler(this.buttonElectricCableMap_Click);
            // 
            // buttonElectricCableList
            // 
            this.buttonElectricCableList.Location = new System.Drawing.Point(12, 99);
            this.buttonElectricCableList.Name = "buttonElectricCableList";
            this.buttonElectricCableList.Size = new System.Drawing.Size(263, 23);
            this.buttonElectricCableList.TabIndex = 3;
            this.buttonElectricCableList.Text = "~MenuItemDrawElectricCableList";
            this.buttonElectricCableList.UseVisualStyleBackColor = true;
            this.buttonElectricCableList.Click += new System.EventHandler(this.buttonElectricCableList_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(119, 206);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 6;
            this.ButtonCancel.Text = "~ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.Location = new System.Drawing.Point(200, 206);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 7;
            this.buttonHelp.Text = "~ButtonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // buttonPartsList
            // 
            this.buttonPartsList.Location = new System.Drawing.Point(12, 12);
            this.buttonPartsList.Name = "buttonPartsList";
            this.buttonPartsList.Size = new System.Drawing.Size(263, 23);
            this.buttonPartsList.TabIndex = 0;
            this.buttonPartsList.Text = "~MenuItemDrawPartsList";
            this.buttonPartsList.UseVisualStyleBackColor = true;
            this.buttonPartsList.Click += new System.EventHandler(this.buttonPartsList_Click);
            // 
            // btnDrawPneumaticTubeList
            // 
            this.btnDrawPneumaticTubeList.Location = new System.Drawing.Point(12, 157);
            this.btnDrawPneumaticTubeList.Name = "btnDrawPneumaticTubeList";
            this.btnDrawPneumaticTubeList.Size = new System.Drawing.Size(263, 23);
            this.btnDrawPneumaticTubeList.TabIndex = 5;
            this.btnDrawPneumaticTubeList.Text = "~MenuItemDrawPneumaticTubeList";
            this.btnDrawPneumaticTubeList.UseVisualStyleBackColor = true;
            this.btnDrawPneumaticTubeList.Click += new System.EventHandler(this.btnDrawPneumaticTubeList_Click);
            // 
            // btnDrawElectricWiringList
            // 
            this.btnDrawElectricWiringList.Location = new System.Drawing.Point(12, 128);
            this.btnDrawElectricWiringList.Name = "btnDrawElectricWiringList";
            this.btnDrawElectricWiringList.Size = new System.Drawing.Size(263, 23);
            this.btnDrawElectricWiringList.TabIndex = 4;
            this.btnDrawElectricWiringList.Text = "~MenuItemDrawElectricWiringList";
            this.btnDrawElectricWiringList.UseVisualStyleBackColor = true;
            this.btnDrawElectricWiringList.Click += new System.EventHandler(this.btnDrawElectricWiringList_Click);
            // 
            // FormDrawListOrTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(287, 241);
            this.Controls.Add(this.btnDrawElectricWiringList);
            this.Controls.Add(this.btnDrawPneumaticTubeList);
            this.Controls.Add(this.buttonPartsList);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.buttonElectricCableList);
            this.Controls.Add(this.buttonElectricCableMap);
            this.Controls.Add(this.buttonTerminaldiagram);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDrawListOrTable";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "~MenuItemDrawListOrTable";
            this.ResumeLayout(false);

        }
        #endregion

        public FormDrawListOrTable()
        {
            InitializeComponent();
            GalriVia.SharedResources.TranslateControls(this);

            GalriVia.SharedResources.ReplaceHelpButton(this, buttonHelp, new CancelEventHandler(Form_HelpButtonClicked));

            // Runs after TranslateControls, so it trims the title that call leaves. Every trailing
            // period goes, so "Lists..." becomes "Lists".
            this.Text = this.Text.TrimEnd(".".ToCharArray());
        }

        private void buttonPartsList_Click(object sender, EventArgs e)
        {
            DrawPartsList = true;
            // DialogResult is set before Close, which is what lets the caller receive OK. The flag
            // is set first so it is in place when the result is read.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonTerminaldiagram_Click(object sender, EventArgs e)
        {
            DrawTerminalDiagram = true;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonElectricCableMap_Click(object sender, EventArgs e)
        {
            DrawElectricCableMap = true;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonElectricCableList_Click(object sender, EventArgs e)
        {
            DrawElectricCableList = true;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnDrawElectricWiringList_Click(object sender, EventArgs e)
        {
            DrawElectricWiringList = true;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnDrawPneumaticTubeList_Click(object sender, EventArgs e)
        {
            DrawPneumaticTubeList = true;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            GalriVia.SharedResources.OpenHelp(this, "dlg-draw-list-or-table");
        }
        private void Form_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Cancels the incoming event, then shows the same help topic as the Help button.
            e.Cancel = true;
            this.buttonHelp_Click(sender, new EventArgs());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
