/*
 * Diagram object kinds numbered 0x0 to 0x18 with no gaps, 25 in all; Error is 0 and so is the
 * default value. A new kind appended as 0x19 leaves every existing number unchanged.
 */
namespace FS5FunctionDiagram
{
    internal enum ObjectType
    {
        Error = 0x0, 

        Dsd = 0x1, 

        DsdRow = 0x2, 

        DsdDescriptionColumn = 0x3, 

        DsdDiagramColumn = 0x4, 

        DsdNode = 0x5, 

        Signal = 0x6, 

        SignalOnOff = 0x7, 

        SignalTouch = 0x8, 

        SignalOff = 0x9, 

        LineComplete = 0xa, 

        TextBox = 0xb, 

        LineArrow = 0xc, 

        LineConnection = 0xd, 

        LineConnectionAnd = 0xe, 

        LineConnectionOr = 0xf, 

        SignalOn = 0x10, 

        SignalAuto = 0x11, 

        SignalTwoHand = 0x12, 

        SignalSelection1 = 0x13, 

        SignalSelection2 = 0x14, 

        SignalEmergencyStop = 0x15, 

        SignalEmergencyCircle = 0x16, 

        SignalEmergencyFCircle = 0x17, 

        /// <summary>
        /// LineConnectionAnd2 comes after the signal kinds instead of beside the other
        /// LineConnection kinds at 0xd to 0xf.
        /// </summary>
        LineConnectionAnd2 = 0x18
    }
}
