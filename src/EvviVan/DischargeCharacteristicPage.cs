/*
 * A user control that places extraction and retraction formula pages in a tab control above force
 * and position parameter rows; callers reach the parts through public fields, ask
 * GetSelectedFormulaPage for the page in the active tab, and add or remove the retraction tab
 * through ShowRetractionTab.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PhysicalQuantities;

namespace EvviVan {
    public partial class DischargeCharacteristicPage: UserControl {
        public DischargeCharacteristicPage() {
            InitializeComponent();
        }

        /// <summary>
        /// Any selection other than the extraction tab, including no selection at all, yields the
        /// retraction page, even while that tab is removed.
        /// </summary>
        public PQFormulaPage GetSelectedFormulaPage() {
            if (_tabControlCylinder.SelectedTab == _tabPageExtraction)
                return this._pageCylinderExtraction;
            return this._pageCylinderRetraction;
        }

        // accessor
        public bool ShowRetractionTab {
            set {
                if (value) {
                    // The early return keeps the tab from being added twice.
                    if (_tabControlCylinder.TabPages.Contains(_tabPageRetraction))
                        return;
                    GalriVia.SharedResources.TranslateControls(_tabPageRetraction);
                    _tabControlCylinder.TabPages.Add(_tabPageRetraction);
                    return;
                }
                if (_tabControlCylinder.TabPages.Contains(_tabPageRetraction))
                    _tabControlCylinder.TabPages.Remove(_tabPageRetraction);
            }
        }
    }
}
