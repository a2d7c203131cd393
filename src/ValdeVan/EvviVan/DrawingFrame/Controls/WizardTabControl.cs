using System.Drawing;
using System.Windows.Forms;

namespace ValdeVan.EvviVan.DrawingFrame.Controls
{
    /// <summary>
    /// A tab control used as the page stack of a wizard: the pages are switched by code
    /// (SelectedIndex) and the tab headers can be hidden.
    /// </summary>
    public class WizardTabControl : TabControl
    {
        private bool m_ShowTabHeaders = true;

        /// <summary>
        /// False hides the tab headers, so only the selected page is shown.
        /// </summary>
        public bool ShowTabHeaders
        {
            get { return m_ShowTabHeaders; }
            set
            {
                m_ShowTabHeaders = value;
                if (value)
                {
                    Appearance = TabAppearance.Normal;
                    SizeMode = TabSizeMode.Normal;
                    ItemSize = new Size(58, 18);
                }
                else
                {
                    Appearance = TabAppearance.FlatButtons;
                    SizeMode = TabSizeMode.Fixed;
                    ItemSize = new Size(0, 1);
                }
            }
        }
    }
}
