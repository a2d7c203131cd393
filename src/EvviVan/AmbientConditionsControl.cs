/*
 * Stacks two parameter rows, temperature over pressure, with a reset button that starts hidden
 * until ResetButtonVisible is set; on load the button is lined up with the temperature row's right
 * edge.
 */
using System.Drawing;
using System.Windows.Forms;
namespace EvviVan {
    public partial class AmbientConditionsControl : UserControl {
        private System.ComponentModel.IContainer components;
        public Button buttonReset;
        public PhysicalParameterRow temperatureParameter;
        public PhysicalParameterRow pressureParameter;
        public bool ResetButtonVisible {
            set => buttonReset.Visible = value;
        }
        public AmbientConditionsControl() {
            InitializeComponent();
            buttonReset.Visible = false;
        }
        private void AmbientConditionsControl_Load(object sender, System.EventArgs e) {
            // Right-aligns the button under the row: with the row at x 0 and width 507, Right is
            // 507, so Left becomes 507 minus 96, which is 411.
            buttonReset.Left = temperatureParameter.Right - buttonReset.Width;
        }
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            buttonReset = new Button();
            pressureParameter = new PhysicalParameterRow();
            temperatureParameter = new PhysicalParameterRow();
            this.SuspendLayout();
            // 
            // buttonReset
            // 
            buttonReset.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            buttonReset.Location = new Point(411, 80);
            buttonReset.Name = "buttonReset";
            buttonReset.Size = new Size(96, 23);
            buttonReset.TabIndex = 10;
            buttonReset.Text = "~ButtonReset";
            buttonReset.UseVisualStyleBackColor = true;
            // 
            // pressureParameter
            // 
            pressureParameter.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
            pressureParameter.AutoSize = true;
            pressureParameter.Label = "~AtmosphericPressure";
            pressureParameter.Location = new Point(0, 30);
            pressureParameter.Margin = new Padding(0);
            pressureParameter.Name = "pressureParameter";
            pressureParameter.Parameter = null;
            pressureParameter.Size = new Size(507, 24);
            pressureParameter.TabIndex = 1;
            pressureParameter._f1f52_ = true;
            pressureParameter._f1f51_ = true;
            // 
            // temperatureParameter
            // 
            temperatureParameter.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
            temperatureParameter.AutoSize = true;
            temperatureParameter.Label = "~AmbientTemperature";
            temperatureParameter.Location = new Point(0, 2);
            temperatureParameter.Margin = new Padding(0);
            temperatureParameter.Name = "temperatureParameter";
            temperatureParameter.Parameter = null;
            temperatureParameter.Size = new Size(507, 24);
            temperatureParameter.TabIndex = 0;
            temperatureParameter._f1f52_ = true;
            temperatureParameter._f1f51_ = true;
            // 
            // AmbientConditionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(buttonReset);
            this.Controls.Add(pressureParameter);
            this.Controls.Add(temperatureParameter);
            this.Margin = new Padding(0);
            this.Name = "AmbientConditionsControl";
            this.Size = new Size(511, 106);
            this.Load += new System.EventHandler(AmbientConditionsControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
