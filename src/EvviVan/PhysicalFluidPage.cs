/*
 * A user control with a fluid-type selector above rows of fluid parameter controls; the reset
 * button starts hidden, and ShowResetButton decides its visibility.
 */
using System;
using System.Windows.Forms;
using PhysicalQuantities;

namespace EvviVan {
    public partial class PhysicalFluidPage : UserControl {

        private bool _readOnly;

        public PhysicalFluidPage() {
            InitializeComponent();

            // The designer leaves the button visible, so it is hidden here, and only the
            // ShowResetButton setter shows it again.
            _buttonReset.Visible = false;
        }

        void PhysicalFluidPage_Load(object sender, EventArgs e) {
        }

        void _comboBoxPhysicalFluid_SelectedIndexChanged(object sender, EventArgs e) {
        }

        void _buttonReset_Click(object sender, EventArgs e) {
        }

        // accessor
        public bool ShowResetButton {
            set { _buttonReset.Visible = value; }
        }
    }
}
