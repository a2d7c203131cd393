/*
 * A tool window holding a single top-down flow panel that closes itself as soon as it loses
 * activation. Its position is not chosen by the form (StartPosition is Manual), so whoever shows
 * it sets Location first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using ParamSliderCtrl;
using GalriVia;
using static GalriVia.ComponentLibrary;
using static GalriVia.ComponentLibrary.ComponentClass;


namespace EvviVan
{
    public class ParameterSelectionDlg : Form
    {
        private Point startPoint;
        private ApplicationWindow view;
        private FTCircuit circ;
        private GalriVia.ComponentLibrary.ComponentClass.FTParameterInt[] param_list;

        private System.ComponentModel.IContainer components = null;
        private FlowLayoutPanel flowLayoutPanel1;

        /// <summary>
        /// Built from en-US with user overrides off, so numbers format the same way whatever the
        /// machine's regional settings are.
        /// </summary>
        static NumberFormatInfo numberFormat = new CultureInfo("en-US", false).NumberFormat;

        public ParameterSelectionDlg()
        {
            InitializeComponent();
        }

        private void ParameterSelectionDlg_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clicking anywhere outside the dialog deactivates it, so this handler makes the dialog
        /// dismiss itself without any OK or Cancel button.
        /// </summary>
        void ParameterSelectionDlg_Deactivate(object sender, EventArgs e)
        {
            Close();
        }

        private List<ParamSliderCtrl.AliasedParameterSlider> sliders = new List<ParamSliderCtrl.AliasedParameterSlider>();

        /// <summary>
        /// InitializeComponent never assigns components, so it stays null here and only the base
        /// dispose runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new Point(12, 12);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(376, 29);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // ParameterSelectionDlg
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(400, 500);
            this.Controls.Add(this.flowLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParameterSelectionDlg";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "~OpeningLevel";
            this.Deactivate += new EventHandler(this.ParameterSelectionDlg_Deactivate);
            this.Load += new EventHandler(this.ParameterSelectionDlg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
