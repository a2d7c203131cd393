using System.Windows.Forms;

namespace DevAge.Windows.Forms
{
    /// <summary>
	/// Define the behaviour of the Button properties to use
	/// </summary>
    public enum ButtonMultSelectionMode
    {
        /// <summary>
        /// InvokeFirstAction is 0 and is therefore the default mode.
        /// </summary>
        InvokeFirstAction,
        ShowContextMenu
    }
}
