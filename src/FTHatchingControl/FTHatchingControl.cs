/*
 * Declares a callback that receives one bool named activate.
 */
using System.Windows.Forms;

namespace FTHatchingControl
{
    public delegate void ActivateCallBackDelegate(bool activate);
}
