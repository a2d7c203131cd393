using System.Drawing;

namespace LineCtrls
{
    /// <summary>
    /// Receives the colour picked by the user.
    /// </summary>
    public delegate void ColorCallBackDelegate(Color color);

    /// <summary>
    /// Receives true before a modal dialog of the control opens and false after it closes.
    /// </summary>
    public delegate void ActivateCallBackDelegate(bool activate);
}
