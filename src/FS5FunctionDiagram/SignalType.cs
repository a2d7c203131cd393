/*
 * Signal kinds numbered 0 to 0xb; None is last at 0xb, so the default value 0 is On rather than
 * None.
 */
namespace FS5FunctionDiagram
{
    internal enum SignalType
    {
        On = 0x0, 

        Off = 0x1, 

        OnOff = 0x2, 

        Touch = 0x3, 

        Auto = 0x4, 

        TwoHand = 0x5, 

        Selection1 = 0x6, 

        Selection2 = 0x7, 

        EmergencyStop = 0x8, 

        EmergencyCircle = 0x9, 

        EmergencyFCircle = 0xa, 

        None = 0xb,
    }
}
