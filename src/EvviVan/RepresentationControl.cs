using System;
using System.Windows.Forms;
using RepresentationStyle = GalriVia.FTComponent.ComponentGraphics.RepresentationStyle;

namespace EvviVan
{
    /// <summary>
    /// The representation tab of the object properties dialog (FluidPropertyDlg): one choice per
    /// representation of the selected symbols. The dialog switches choices off with the Enable*
    /// flags before Setup(); the part options (simplified and detailed) are for parts only, the
    /// electric view and electric symbol for electric symbols only. style is Undefined while no
    /// choice is made (mixed selection).
    /// </summary>
    public class RepresentationControl : UserControl
    {
        public bool EnableNormal = true;
        public bool EnableSymbol = true;
        public bool EnableSimplified = true;
        public bool EnableDetailed = true;
        public bool EnablePartOptions = true;
        public bool EnableElectricView = true;
        public bool EnableElectricSymbol = true;
        private GroupBox groupBox;
        private RadioButton[] buttons;
        private static readonly RepresentationStyle[] styles = new RepresentationStyle[] {
            RepresentationStyle.Normal, RepresentationStyle.Symbol, RepresentationStyle.Simplified,
            RepresentationStyle.Detailed, RepresentationStyle.ElectricView, RepresentationStyle.ElectricSymbol };
        private static readonly string[] texts = new string[] {
            "~RepresentationNormal", "~RepresentationSymbol", "~RepresentationSimplified",
            "~RepresentationDetailed", "~RepresentationElectricView", "~RepresentationElectricSymbol" };

        public RepresentationControl()
        {
            groupBox = new GroupBox();
            groupBox.Text = "~LabelRepresentation";
            groupBox.Dock = DockStyle.Fill;
            buttons = new RadioButton[styles.Length];
            for (int i = 0; i < styles.Length; i++)
            {
                buttons[i] = new RadioButton();
                buttons[i].Text = texts[i];
                buttons[i].AutoSize = true;
                buttons[i].Location = new System.Drawing.Point(16, 24 + i * 26);
                groupBox.Controls.Add(buttons[i]);
            }
            Controls.Add(groupBox);
            GalriVia.SharedResources.TranslateControls(this);
        }

        public RepresentationStyle style
        {
            get
            {
                for (int i = 0; i < buttons.Length; i++)
                    if (buttons[i].Checked) return styles[i];
                return RepresentationStyle.Undefined;
            }
            set
            {
                for (int i = 0; i < buttons.Length; i++)
                    buttons[i].Checked = styles[i] == value;
            }
        }

        /// <summary>Enables the choices the selection allows; a disabled choice cannot stay checked.</summary>
        public void Setup()
        {
            bool[] enabled = new bool[] { EnableNormal, EnableSymbol, EnableSimplified && EnablePartOptions,
                EnableDetailed && EnablePartOptions, EnableElectricView, EnableElectricSymbol };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Enabled = enabled[i];
                if (!enabled[i]) buttons[i].Checked = false;
            }
        }
    }
}
