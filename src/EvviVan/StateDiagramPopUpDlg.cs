/*
 * Shows a small tool window with two wheel controls that edit two values of a _cfa_ object live:
 * the first wheel drives zoom and the second drives _f0_. On Load, each wheel gets its range and
 * the current value, scaled by 10000. Each ValueChanged handler divides by 10000 and writes the
 * result back. The window closes itself when it loses focus.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GalriVia;
using _cfa_ = GalriVia.FTCircuit._cfa_;

namespace EvviVan
{
    public class StateDiagramPopUpDlg : Form
    {
        private _cfa_ diag_comp;
        private IContainer components;
        private SteeringWheelCtrl.SteeringWheel steeringWheel1;
        private SteeringWheelCtrl.SteeringWheel steeringWheel2;

        public StateDiagramPopUpDlg(_cfa_ d)
        {
            InitializeComponent();
            diag_comp = d;
        }

        private void StateDiagramPopUpDlg_Load(object sender, EventArgs e)
        {
            // These ranges replace the designer's 0 to 100, and wheel values are ten thousand
            // times the stored value, so zoom spans 0.0001 to 100; for example, zoom 1.5 shows as
            // 15000.
            steeringWheel1.Minimum = 1.0;
            steeringWheel1.Maximum = 1000000.0;
            steeringWheel1.Value = diag_comp.zoom * 10000;

            // With the same scale, _f0_ spans -100 to 100.
            steeringWheel2.Minimum = -1000000.0;
            steeringWheel2.Maximum = 1000000.0;
            steeringWheel2.Value = diag_comp._f0_ * 10000;
        }

        private void steeringWheel1_ValueChanged(object sender, EventArgs e)
        {
            diag_comp.zoom = (steeringWheel1.Value / 10000);
        }

        private void StateDiagramPopUpDlg_Deactivate(object sender, EventArgs e)
        {
            // Closing on Deactivate dismisses the pop-up as soon as focus moves elsewhere.
            Close();
        }

        private void steeringWheel2_ValueChanged(object sender, EventArgs e)
        {
            diag_comp._f0_ = (steeringWheel2.Value / 10000);
        }
        //--------------------------------------------------------------------------
        // Dispose of objects
        //--------------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        //--------------------------------------------------------------------------
        // Designer layout
        //--------------------------------------------------------------------------
        private void InitializeComponent()
        {
            this.steeringWheel1 = new SteeringWheelCtrl.SteeringWheel();
            this.steeringWheel2 = new SteeringWheelCtrl.SteeringWheel();
            this.SuspendLayout();
            //
            // steeringWheel1
            //
            this.steeringWheel1.ShowTicks = false;
            this.steeringWheel1.Debug = false;
            this.steeringWheel1.ShowValue = false;
            this.steeringWheel1.NeedleColor = Color.Black;
            this.steeringWheel1.Location = new Point(11, 12);
            this.steeringWheel1.Maximum = 100D;
            this.steeringWheel1.Minimum = 0D;
            this.steeringWheel1.Name = "steeringWheel1";
            this.steeringWheel1.Orientation = SteeringWheelCtrl.SteeringWheel.Orientations.Horizontal;
            this.steeringWheel1.StartAngle = 0D;
            this.steeringWheel1.Size = new Size(150, 150);
            this.steeringWheel1.Style = SteeringWheelCtrl.SteeringWheel.Styles.Wheel;
            this.steeringWheel1.TabIndex = 1;
            this.steeringWheel1.Value = 0D;
            this.steeringWheel1.Offset = 0D;
            this.steeringWheel1.ValueChanged += new EventHandler(this.steeringWheel1_ValueChanged);
            //
            // steeringWheel2
            //
            this.steeringWheel2.ShowTicks = false;
            this.steeringWheel2.Debug = false;
            this.steeringWheel2.ShowValue = false;
            this.steeringWheel2.NeedleColor = Color.Black;
            this.steeringWheel2.Location = new Point(12, 168);
            this.steeringWheel2.Maximum = 100D;
            this.steeringWheel2.Minimum = 0D;
            this.steeringWheel2.Name = "steeringWheel2";
            this.steeringWheel2.Orientation = SteeringWheelCtrl.SteeringWheel.Orientations.Horizontal;
            this.steeringWheel2.StartAngle = 0D;
            this.steeringWheel2.Size = new Size(150, 150);
            this.steeringWheel2.Style = SteeringWheelCtrl.SteeringWheel.Styles.Wheel;
            this.steeringWheel2.TabIndex = 2;
            this.steeringWheel2.Value = 0D;
            this.steeringWheel2.Offset = 0D;
            this.steeringWheel2.ValueChanged += new EventHandler(this.steeringWheel2_ValueChanged);
            //
            // StateDiagramPopUpDlg
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(173, 324);
            this.Controls.Add(this.steeringWheel2);
            this.Controls.Add(this.steeringWheel1);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StateDiagramPopUpDlg";
            this.Text = "StateDiagramPopUpDlg";
            this.Deactivate += new EventHandler(this.StateDiagramPopUpDlg_Deactivate);
            this.Load += new EventHandler(this.StateDiagramPopUpDlg_Load);
            this.ResumeLayout(false);
        }
        //--------------------------------------------------------------------------
    }
}
